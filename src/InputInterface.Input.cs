namespace FenrefenEngine;

public partial class InputInterface
{
	/// <summary>
	/// When off, controllers drop every vibration request.
	/// </summary>
	public bool ControllerVibrationEnabled { get; set; } = true;
}
