/*
 * Passes a reference direction and three colors labelled aligned, orthogonal and opposite to the
 * native orientation-direction color module. They default to forward with yellow, cyan and
 * magenta.
 */
using Elements.Core;
using Native = PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class ColorByOrientationDirection : ParticleSystemModule<Native.ColorByOrientationDirection>
{
	public readonly Sync<float3> ReferenceDirection;

	public readonly Sync<colorX> AlignedColor;

	public readonly Sync<colorX> OrthogonalColor;

	public readonly Sync<colorX> OppositeColor;

	protected override void OnAwake()
	{
		base.OnAwake();
		ReferenceDirection.Value = float3.Forward;
		AlignedColor.Value = colorX.Yellow;
		OrthogonalColor.Value = colorX.Cyan;
		OppositeColor.Value = colorX.Magenta;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByOrientationDirection> manager)
	{
		// The direction is normalized, so the length typed in the editor does not matter. The
		// colors are converted to the linear profile on each update, and the stored values keep
		// their own profile.
		manager.NativeModule.ReferenceDirection = ReferenceDirection.Value.Normalized;
		manager.NativeModule.AlignedColor = AlignedColor.Value.ToProfile(ColorProfile.Linear);
		manager.NativeModule.OrthogonalColor = OrthogonalColor.Value.ToProfile(ColorProfile.Linear);
		manager.NativeModule.OppositeColor = OppositeColor.Value.ToProfile(ColorProfile.Linear);
	}
}
