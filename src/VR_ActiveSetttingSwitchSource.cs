namespace FenrefenEngine;

/// <summary>
/// Switches on whether the user is in VR.
/// </summary>
public class VR_ActiveSetttingSwitchSource : SettingSwitchSource<bool>
{
	protected override bool Value => base.Engine.InputInterface.VR_Active;
}
