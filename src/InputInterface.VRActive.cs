using System;

namespace FenrefenEngine;

public partial class InputInterface
{
	private Action<bool> _vrActiveChanged;

	/// <summary>
	/// Raised when VR turns on or off, with whether it is now on.
	/// </summary>
	public event Action<bool> VRActiveChanged
	{
		add
		{
			_vrActiveChanged += value;
		}
		remove
		{
			_vrActiveChanged -= value;
		}
	}
}
