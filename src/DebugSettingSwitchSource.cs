namespace FenrefenEngine;

/// <summary>
/// A switch set by hand, for trying overrides out.
/// </summary>
public class DebugSettingSwitchSource : SettingSwitchSource<bool>
{
	public readonly Sync<bool> DebugSwitch;

	protected override bool Value => DebugSwitch.Value;
}
