/*
 * Passes a reference direction and three colors labelled aligned, orthogonal and opposite to the
 * native velocity-direction color module. The defaults are forward with yellow, cyan and magenta.
 */
using Elements.Core;
using Elements.Data;
using Native = PhotonDust;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

[OldTypeName("ColorByVelocityDirection", null)]
public class ColorByVelocityDirection : ParticleSystemModule<Native.ColorByVelocityDirection>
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

	public override void UpdateParameters(ParticleModuleBindingManager<Native.ColorByVelocityDirection> manager)
	{
		// Normalizing makes only the direction of the entered vector matter. The colors are
		// converted to the linear profile on each update, and the stored values keep their own
		// profile.
		manager.NativeModule.ReferenceDirection = ReferenceDirection.Value.Normalized;
		manager.NativeModule.AlignedColor = AlignedColor.Value.ToProfile(ColorProfile.Linear);
		manager.NativeModule.OrthogonalColor = OrthogonalColor.Value.ToProfile(ColorProfile.Linear);
		manager.NativeModule.OppositeColor = OppositeColor.Value.ToProfile(ColorProfile.Linear);
	}
}
