using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Marks a slot of a setting manager as a branch: the settings under it apply while the switch
/// source has the switch's value.
/// </summary>
[Category(new string[] { "Hidden" })]
public abstract class SettingSwitch : Component
{
	public readonly SyncType Source;

	protected abstract object SwitchObjectValue { get; }

	public SettingSwitchValue SwitchValue => new SettingSwitchValue(Source.Value == null ? null : SettingSwitchSource.EnsureSettingSwitchSource(base.World, Source.Value), SwitchObjectValue);

	public bool Matches(SettingSwitchValue value)
	{
		return value.source != null && value.source.GetType() == Source.Value && Equals(value.value, SwitchObjectValue);
	}

	/// <summary>
	/// Whether the source (the one known to the manager, else the world's) has this value now.
	/// </summary>
	public bool IsActive(Dictionary<Type, SettingSwitchSource> sources)
	{
		if (Source.Value == null)
		{
			return false;
		}
		if (!sources.TryGetValue(Source.Value, out SettingSwitchSource source) || source.IsRemoved)
		{
			source = SettingSwitchSource.EnsureSettingSwitchSource(base.World, Source.Value);
		}
		return Matches(source.CurrentValue);
	}
}

public class SettingSwitch<T> : SettingSwitch
{
	public readonly Sync<T> Value;

	protected override object SwitchObjectValue => Value.Value;
}
