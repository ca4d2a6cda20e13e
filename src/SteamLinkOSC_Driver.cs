using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Stand-in for the driver that reads the face and eye tracking a SteamLink headset sends over OSC.
/// No OSC stream is read on this machine, so it registers no devices and reports none.
/// </summary>
public class SteamLinkOSC_Driver : IInputDriver
{
	public int UpdateOrder => 0;

	public void RegisterInputs(InputInterface inputInterface)
	{
	}

	public void UpdateInputs(float deltaTime)
	{
	}

	public void CollectDeviceInfos(DataTreeList list)
	{
	}
}
