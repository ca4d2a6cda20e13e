/*
 * Holds one boolean setting, AutoMirror, which resetting to default switches off.
 */
namespace FenrefenEngine;

[Category("Hidden")]
public class OBSSettings : SettingComponent<OBSSettings>
{
	[SettingProperty(null, null, null, false, 0L, null, null, false)]
	public readonly Sync<bool> AutoMirror;

	public override void ResetToDefault()
	{
		AutoMirror.Value = false;
	}
}
