/*
 * Copies a speed range, 0 to 1 by default, and two endpoint colors, red and blue by default, to
 * the native speed color module.
 */
using Elements.Core;
using Native = PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ColorBySpeedMinMax : ParticleSystemModule<Native.ColorBySpeedMinMax>
{
	public readonly Sync<float> MinSpeed;

	public readonly Sync<float> MaxSpeed;

	public readonly Sync<colorX> MinColor;

	public readonly Sync<colorX> MaxColor;

	protected override void OnAwake()
	{
		base.OnAwake();
		MinColor.Value = colorX.Red;
		MaxColor.Value = colorX.Blue;
		MinSpeed.Value = 0f;
		MaxSpeed.Value = 1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorBySpeedMinMax> manager)
	{
		// The Sync fields are assigned directly and read through implicit conversion. The speed
		// order is not checked and the colors are passed without a profile change.
		manager.NativeModule.MinSpeed = MinSpeed;
		manager.NativeModule.MaxSpeed = MaxSpeed;
		manager.NativeModule.MinColor = MinColor;
		manager.NativeModule.MaxColor = MaxColor;
	}
}
