using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A ring around one axis at the target slot, with a handle on it: dragging the handle around the
/// ring turns the target about the axis by as much as the handle moved. Axis is given in
/// AxisSpace; the rotation is written in RotationSpace (the target's parent space).
/// </summary>
[Category(new string[] { "Hidden" })]
public class AxisRotationGizmo : Component
{
	public readonly SyncRef<Slot> TargetSlot;

	public readonly Sync<float3> Axis;

	public readonly RootSpace AxisSpace;

	public readonly RootSpace RotationSpace;

	public readonly RelayRef<IField<floatQ>> TargetRotation;

	public readonly Sync<float> Radius;

	protected readonly SyncRef<OverlayFresnelMaterial> _material;

	protected readonly FieldDrive<floatQ> _ringRotation;

	protected readonly FieldDrive<float3> _ringScale;

	protected readonly FieldDrive<float3> _handle;

	public float3 GlobalAxis => AxisSpace.Space.LocalDirectionToGlobal(Axis.Value).Normalized;

	protected override void OnAwake()
	{
		base.OnAwake();
		Axis.Value = float3.Up;
		Radius.Value = 0.1f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_material.Target = Slot.AttachComponent<OverlayFresnelMaterial>();
		GizmoHelper.SetupMaterial(_material.Target, colorX.White);
		Slot ring = Slot.AddSlot("Ring");
		TorusMesh torus = ring.AttachMesh<TorusMesh>(_material.Target);
		torus.MajorRadius.Value = 1f;
		torus.MinorRadius.Value = 0.02f;
		_ringRotation.Target = ring.Rotation_Field;
		_ringScale.Target = ring.Scale_Field;
		Slot handle = Slot.AddSlot("Handle");
		handle.AttachSphere(0.01f, _material.Target, collider: true);
		handle.AttachComponent<Grabbable>();
		_handle.Target = handle.Position_Field;
		_handle.SetupValueSetHook(HandleMoved);
	}

	public void SetColor(colorX color)
	{
		GizmoHelper.SetupMaterial(_material.Target, color);
	}

	/// <summary>
	/// Where the handle points from the center, in the world: the target's right axis laid into
	/// the ring's plane (its forward when the right axis is along the ring's axis).
	/// </summary>
	private float3 HandleDirection()
	{
		float3 axis = GlobalAxis;
		Slot target = TargetSlot.Target ?? Slot;
		float3 direction = MathX.Reject(target.Right, in axis);
		if (direction.SqrMagnitude < 1E-06f)
		{
			direction = MathX.Reject(target.Forward, in axis);
		}
		return direction.Normalized;
	}

	private void HandleMoved(IField<float3> field, float3 position)
	{
		Slot target = TargetSlot.Target;
		IField<floatQ> rotation = TargetRotation.Target;
		if (target == null || rotation == null)
		{
			return;
		}
		// Measured in the world, since a grabbed handle is held under the hand.
		Slot handle = field.FindNearestParent<Slot>();
		float3 point = handle?.Parent?.LocalPointToGlobal(in position) ?? position;
		float3 direction = MathX.Reject(point - Slot.GlobalPosition, GlobalAxis);
		if (direction.SqrMagnitude < 1E-06f)
		{
			return;
		}
		floatQ turn = floatQ.FromToRotation(HandleDirection(), direction.Normalized);
		rotation.Value = RotationSpace.Space.GlobalRotationToLocal(turn * target.GlobalRotation);
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (TargetSlot.Target != null)
		{
			Slot.GlobalPosition = TargetSlot.Target.GlobalPosition;
		}
		float3 localAxis = Slot.GlobalDirectionToLocal(GlobalAxis);
		float localRadius = Radius.Value;
		if (_ringRotation.IsLinkValid)
		{
			_ringRotation.Target.Value = floatQ.FromToRotation(float3.Up, localAxis);
		}
		if (_ringScale.IsLinkValid)
		{
			_ringScale.Target.Value = float3.One * localRadius;
		}
		if (_handle.IsLinkValid)
		{
			_handle.Target.Value = Slot.GlobalDirectionToLocal(HandleDirection()) * localRadius;
		}
	}
}
