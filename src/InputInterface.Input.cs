namespace FenrefenEngine;

public partial class InputInterface
{
	/// <summary>
	/// When off, controllers drop every vibration request.
	/// </summary>
	public bool ControllerVibrationEnabled { get; set; } = true;

	/// <summary>
	/// The user's real height in meters, from their metrics settings; 0 while those aren't loaded.
	/// </summary>
	public float UserHeight => Settings.GetActiveSetting<UserMetricsSettings>()?.UserHeight.Value ?? 0f;
}
