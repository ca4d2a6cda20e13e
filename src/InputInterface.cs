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

	private bool _vrActive;

	/// <summary>
	/// On at start with a VR head output device; switching it (the screen/VR toggle) raises
	/// <see cref="VRActiveChanged"/>.
	/// </summary>
	public bool VR_Active
	{
		get
		{
			return _vrActive;
		}
		set
		{
			if (_vrActive != value)
			{
				_vrActive = value;
				_vrActiveChanged?.Invoke(value);
			}
		}
	}

	/// <summary>
	/// In front of a screen: a screen device, or a VR one with VR switched off; not while VR is on.
	/// </summary>
	public bool ScreenActive => !VR_Active && (HeadOutputDevice == HeadOutputDevice.Screen || HeadOutputDevice == HeadOutputDevice.Screen360 || HeadOutputDevice.IsVR());

	public InputInterface(Engine engine, HeadOutputDevice headOutputDevice)
	{
		Engine = engine;
		HeadOutputDevice = headOutputDevice;
		_vrActive = headOutputDevice.IsVR();
	}
}
