using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Stand-in for the driver of the Steam Link app's OSC stream (the eye and face data a headset
/// streamed over Air Link sends). The engine runs headless with no such headset, so it registers no
/// devices and has nothing to update.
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
