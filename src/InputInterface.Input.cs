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

	/// <summary>
	/// The device's name and type followed by each of its properties with its current state, one
	/// a line (for diagnostics).
	/// </summary>
	public string LogDeviceFields(IInputDevice device)
	{
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		text.AppendLine($"{device.Name} ({device.GetType().Name})");
		for (int i = 0; i < device.PropertyCount; i++)
		{
			ControllerProperty property = device.GetProperty<ControllerProperty>(i);
			text.AppendLine($"{property.Name}: {property}");
		}
		return text.ToString();
	}
}
