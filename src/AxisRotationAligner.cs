/*
 * Drives the slot's local rotation through _rotation, recomputing it each update while the drive
 * is linked. On attach it captures the current pose as the reference: the slot's local rotation,
 * and the target direction expressed in the slot's local frame. Writes made to the driven rotation
 * are stored into LocalRotation and the rotation is recomputed at once.
 */
using Elements.Core;

namespace FenrefenEngine;

[DefaultUpdateOrder(10000)]
[Category("Transform/Drivers")]
public partial class AxisRotationAligner : Component
{
	public readonly Sync<float3> LocalDirection;

	public readonly Sync<float3> TargetDirection;

	public readonly RootSpace DirectionSpace;

	public readonly Sync<floatQ> LocalRotation;

	protected readonly FieldDrive<floatQ> _rotation;

	public float3 GlobalTargetDirection => DirectionSpace.Space.LocalDirectionToGlobal(TargetDirection);

	public void SetCurrentAsTarget()
	{
		// TargetDirection lives in DirectionSpace's frame; converting it to global and then into
		// this slot's frame makes LocalDirection record where the target axis currently points
		// relative to the slot.
		float3 d = DirectionSpace.Space.LocalDirectionToGlobal(TargetDirection);
		LocalRotation.Value = base.Slot.LocalRotation;
		LocalDirection.Value = base.Slot.GlobalDirectionToLocal(in d);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		LocalDirection.Value = float3.Up;
		TargetDirection.Value = float3.Up;
		LocalRotation.Value = floatQ.Identity;
		_rotation.SetupValueSetHook(delegate(IField<floatQ> field, floatQ value)
		{
			LocalRotation.Value = value;
			UpdateRotation();
		});
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_rotation.TryLink(base.Slot.Rotation_Field);
		SetCurrentAsTarget();
	}

	protected override void OnCommonUpdate()
	{
		if (_rotation.IsLinkValid)
		{
			UpdateRotation();
		}
	}
}
