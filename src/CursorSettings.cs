/*
 * Stores the cursor scale, limited to 0.25 to 4, and whether the direct cursor shows. Awake and
 * reset set the scale to 1 and turn the direct cursor on.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Size and kind of the laser cursors.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class CursorSettings : SettingComponent<CursorSettings>
{
	[SettingProperty]
	[Range(0.25f, 4f, "0.00")]
	public readonly Sync<float> CursorScale;

	[SettingProperty]
	public readonly Sync<bool> ShowDirectCursor;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		CursorScale.Value = 1f;
		ShowDirectCursor.Value = true;
	}
}
