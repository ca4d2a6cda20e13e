using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The engine's input: which device the user's head output goes to, and so whether the user is
/// in VR, in front of a screen, or not there at all (headless).
/// </summary>
public partial class InputInterface
{
	public Engine Engine { get; private set; }

	/// <summary>
	/// Chosen at launch; it stays for the engine's life.
	/// </summary>
	public HeadOutputDevice HeadOutputDevice { get; private set; }

	public bool VR_Active => HeadOutputDevice.IsVR();

	public bool ScreenActive => HeadOutputDevice == HeadOutputDevice.Screen || HeadOutputDevice == HeadOutputDevice.Screen360;

	public InputInterface(Engine engine, HeadOutputDevice headOutputDevice)
	{
		Engine = engine;
		HeadOutputDevice = headOutputDevice;
	}
}
