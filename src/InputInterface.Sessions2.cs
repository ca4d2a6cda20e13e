using System;

namespace FenrefenEngine;

public partial class InputInterface
{
	/// <summary>
	/// Raised when VR turns on or off. The head output device is chosen at start and never changes,
	/// so nothing raises it: listeners are not kept.
	/// </summary>
	public event Action<bool> VRActiveChanged
	{
		add
		{
		}
		remove
		{
		}
	}
}
