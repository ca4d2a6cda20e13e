/*
 * Drives a slot's scale field, linked to the component's own slot on attach, using a source slot,
 * an offset, a multiplier, a per-axis mode and a space.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class Scaler : Component
{
	public enum Mode
	{
		FullUniform,
		XYUniform,
		YZUniform,
		XZUniform,
		FullIndependent
	}

	public readonly Sync<float3> ScaleOffset;

	public readonly Sync<float3> ScaleMultiplier;

	public readonly SyncRef<Slot> ScaleSource;

	public readonly Sync<Mode> ScaleMode;

	public readonly RootSpace ScaleSpace;

	protected readonly FieldDrive<float3> scaleTarget;

	public Slot ScaleTarget
	{
		get
		{
			// Walks up from the driven scale field to the slot that owns it, and returns null when
			// the drive has no target.
			return (scaleTarget.Target)?.FindNearestParent<Slot>();
		}
		set
		{
			scaleTarget.Target = value.Scale_Field;
		}
	}

	public void SetupReference(Slot reference, float3 offset)
	{
		ScaleSource.Target = reference;
		ScaleOffset.Value = offset;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ScaleMultiplier.Value = float3.One;
	}

	protected override void OnAttach()
	{
		ScaleTarget = base.Slot;
	}
}
