using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Turns the legacy particle alignment into the renderers' alignment and the orientation and size
/// modules. Velocity alignment drew particles stretched along their motion: the particles then
/// turn along their velocity (instead of spinning), are LengthScale times longer plus VelocityScale
/// times their speed, and pivot at their tail.
/// </summary>
[Category(new string[] { "Rendering/Particle System/Legacy Adapters" })]
public class LegacyAlignmentSizingAdapter : Component
{
	public readonly Sync<LegacyParticleAlignment> Alignment;

	public readonly Sync<float> LengthScale;

	public readonly Sync<float> VelocityScale;

	/// <summary>Whether the particles are stretched along their velocity (read by the rotation adapters).</summary>
	public readonly Sync<bool> UsingStretch;

	public readonly RelayRef<AssetRef<Mesh>> ParticleMesh;

	public readonly FieldDrive<bool> RotationSimulator;

	public readonly FieldDrive<bool> OrientByVelocity;

	public readonly FieldDrive<bool> PivotModule;

	public readonly FieldDrive<float3> PivotMultiplier;

	public readonly FieldDrive<float3> OrientUp;

	public readonly FieldDrive<bool> UseLocalRotation;

	public readonly FieldDrive<float3> LengthSizeMultiplier;

	public readonly FieldDrive<float3> VelocitySizeMultiplier;

	public readonly FieldDrive<BillboardAlignment> BillboardAlignment;

	public readonly FieldDrive<MeshAlignment> MeshAlignment;

	public readonly FieldDrive<bool> SizeModifierEnabled;

	public readonly FieldDrive<bool> SizeOffsetByvelocityEnabled;

	protected override void OnAwake()
	{
		base.OnAwake();
		LengthScale.Value = 1f;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		bool stretch = Alignment.Value == LegacyParticleAlignment.Velocity;
		UsingStretch.Value = stretch;
		Set(RotationSimulator, !stretch);
		Set(OrientByVelocity, stretch);
		Set(PivotModule, stretch);
		Set(SizeModifierEnabled, stretch);
		Set(SizeOffsetByvelocityEnabled, stretch);
		Set(PivotMultiplier, new float3(0f, VelocityScale.Value * 0.5f, 0f));
		// A mesh is stretched along its forward axis, a billboard along its up axis.
		Set(OrientUp, ParticleMesh.Target?.Target != null ? float3.Up : float3.Forward);
		Set(UseLocalRotation, Alignment.Value == LegacyParticleAlignment.Local);
		Set(LengthSizeMultiplier, new float3(1f, LengthScale.Value, 1f));
		Set(VelocitySizeMultiplier, new float3(0f, VelocityScale.Value, 0f));
		Set(BillboardAlignment, Alignment.Value switch
		{
			LegacyParticleAlignment.World => Renderite.Shared.BillboardAlignment.Global,
			LegacyParticleAlignment.Local => Renderite.Shared.BillboardAlignment.Local,
			LegacyParticleAlignment.Facing => Renderite.Shared.BillboardAlignment.Facing,
			LegacyParticleAlignment.Velocity => Renderite.Shared.BillboardAlignment.Local,
			_ => Renderite.Shared.BillboardAlignment.View,
		});
		Set(MeshAlignment, Alignment.Value switch
		{
			LegacyParticleAlignment.World => Renderite.Shared.MeshAlignment.Global,
			LegacyParticleAlignment.Local => Renderite.Shared.MeshAlignment.Local,
			LegacyParticleAlignment.Facing => Renderite.Shared.MeshAlignment.Facing,
			LegacyParticleAlignment.Velocity => Renderite.Shared.MeshAlignment.Local,
			_ => Renderite.Shared.MeshAlignment.View,
		});
	}

	private static void Set<T>(FieldDrive<T> drive, T value)
	{
		if (drive.IsLinkValid)
		{
			drive.Target.Value = value;
		}
	}
}
