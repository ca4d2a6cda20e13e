/*
 * Copies a speed range and paired minimum and maximum hue, saturation and value bounds to the
 * native speed HSV color module.
 */
using Elements.Core;
using Native = PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ColorBySpeedMinMaxHSV : ParticleSystemModule<Native.ColorBySpeedMinMaxHSV>
{
	public readonly Sync<float> MinSpeed;

	public readonly Sync<float> MaxSpeed;

	/// <summary>
	/// The editor offers hue from 0 to 10, while saturation and value get 0 to 1.
	/// </summary>
	[Range(0f, 10f, "0.00")]
	public readonly Sync<float> MinHue;

	[Range(0f, 10f, "0.00")]
	public readonly Sync<float> MaxHue;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MinSaturation;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MaxSaturation;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MinValue;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MaxValue;

	/// <summary>
	/// By default saturation and value stay at 1 across the whole speed range, so only hue changes,
	/// from 0 to 1.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		MinHue.Value = 0f;
		MaxHue.Value = 1f;
		MinSaturation.Value = 1f;
		MaxSaturation.Value = 1f;
		MinValue.Value = 1f;
		MaxValue.Value = 1f;
		MinSpeed.Value = 0f;
		MaxSpeed.Value = 1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorBySpeedMinMaxHSV> manager)
	{
		// The values are copied unchanged, since nothing here clamps them to the editor ranges or
		// checks min against max.
		manager.NativeModule.MinSpeed = MinSpeed;
		manager.NativeModule.MaxSpeed = MaxSpeed;
		manager.NativeModule.MinHue = MinHue;
		manager.NativeModule.MaxHue = MaxHue;
		manager.NativeModule.MinSaturation = MinSaturation;
		manager.NativeModule.MaxSaturation = MaxSaturation;
		manager.NativeModule.MinValue = MinValue;
		manager.NativeModule.MaxValue = MaxValue;
	}
}
