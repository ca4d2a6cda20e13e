using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The kind of locomotion the user prefers where a world offers it.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class LocomotionSettings : SettingComponent<LocomotionSettings>
{
	[SettingProperty]
	public readonly Sync<bool> UsePreferredLocomotion;

	[SettingProperty]
	public readonly Sync<LocomotionArchetype> PreferredArchetype;

	/// <summary>
	/// The preferred archetype when it is among those available and preference is on, else null.
	/// </summary>
	public LocomotionArchetype? GetPreferredArchetype(HashSet<LocomotionArchetype> available)
	{
		if (!UsePreferredLocomotion.Value || !available.Contains(PreferredArchetype.Value))
		{
			return null;
		}
		return PreferredArchetype.Value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		UsePreferredLocomotion.Value = false;
		PreferredArchetype.Value = LocomotionArchetype.Walk;
	}
}
