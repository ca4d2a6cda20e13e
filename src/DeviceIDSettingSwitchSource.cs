namespace FenrefenEngine;

/// <summary>
/// Switches on the device (this machine's ID), for settings that belong to the hardware.
/// </summary>
public class DeviceIDSettingSwitchSource : SettingSwitchSource<string>
{
	protected override string Value => base.Engine.LocalDB.MachineID;
}
