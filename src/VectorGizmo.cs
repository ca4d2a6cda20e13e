using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Shows the forward axis of TargetRotation (given in VectorSpace) as an arrow from the target
/// slot, FixedMagnitude long when FixMagnitude is set (else one unit of VectorSpace). Moving the
/// handle at its end turns the rotation to point at it.
/// </summary>
[Category(new string[] { "Hidden" })]
public class VectorGizmo : Component
{
	public readonly SyncRef<Slot> TargetSlot;

	public readonly RootSpace VectorSpace;

	public readonly RelayRef<IField<floatQ>> TargetRotation;

	public readonly Sync<bool> FixMagnitude;

	public readonly Sync<float> FixedMagnitude;

	protected readonly SyncRef<OverlayFresnelMaterial> _material;

	protected readonly FieldDrive<floatQ> _arrowRotation;

	protected readonly FieldDrive<float3> _arrowScale;

	protected readonly FieldDrive<float3> _handle;

	/// <summary>
	/// The vector in the world.
	/// </summary>
	public float3 GlobalVector
	{
		get
		{
			float3 direction = VectorSpace.Space.LocalRotationToGlobal(TargetRotation.Target?.Value ?? floatQ.Identity) * float3.Forward;
			return direction * (FixMagnitude.Value ? FixedMagnitude.Value : VectorSpace.Space.LocalScaleToGlobal(1f));
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		FixedMagnitude.Value = 1f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_material.Target = Slot.AttachComponent<OverlayFresnelMaterial>();
		GizmoHelper.SetupMaterial(_material.Target, colorX.White);
		// The arrow is drawn along Z from the center, one unit long, and scaled to the vector.
		Slot arrow = Slot.AddSlot("Arrow");
		Slot shaft = arrow.AddSlot("Shaft");
		shaft.LocalPosition = new float3(0f, 0f, 0.45f);
		shaft.LocalRotation = floatQ.FromToRotation(float3.Up, float3.Forward);
		CylinderMesh cylinder = shaft.AttachMesh<CylinderMesh>(_material.Target);
		cylinder.Height.Value = 0.9f;
		cylinder.Radius.Value = 0.01f;
		Slot head = arrow.AddSlot("Head");
		head.LocalPosition = new float3(0f, 0f, 0.95f);
		head.LocalRotation = floatQ.FromToRotation(float3.Up, float3.Forward);
		ConeMesh cone = head.AttachMesh<ConeMesh>(_material.Target);
		cone.Height.Value = 0.1f;
		cone.RadiusBase.Value = 0.04f;
		_arrowRotation.Target = arrow.Rotation_Field;
		_arrowScale.Target = arrow.Scale_Field;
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

	private void HandleMoved(IField<float3> field, float3 position)
	{
		if (!(TargetRotation.Target is IField<floatQ> rotation))
		{
			return;
		}
		// Measured in the world, since a grabbed handle is held under the hand.
		Slot handle = field.FindNearestParent<Slot>();
		float3 offset = (handle?.Parent?.LocalPointToGlobal(in position) ?? position) - Slot.GlobalPosition;
		float3 vector = GlobalVector;
		if (offset.SqrMagnitude < 1E-06f || vector.SqrMagnitude < 1E-12f)
		{
			return;
		}
		floatQ turn = floatQ.FromToRotation(vector.Normalized, offset.Normalized);
		rotation.Value = VectorSpace.Space.GlobalRotationToLocal(turn * VectorSpace.Space.LocalRotationToGlobal(rotation.Value));
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (TargetSlot.Target != null)
		{
			Slot.GlobalPosition = TargetSlot.Target.GlobalPosition;
		}
		float3 vector = Slot.GlobalVectorToLocal(GlobalVector);
		float length = vector.Magnitude;
		if (length < 1E-06f)
		{
			return;
		}
		if (_arrowRotation.IsLinkValid)
		{
			_arrowRotation.Target.Value = floatQ.FromToRotation(float3.Forward, vector / length);
		}
		if (_arrowScale.IsLinkValid)
		{
			_arrowScale.Target.Value = float3.One * length;
		}
		if (_handle.IsLinkValid)
		{
			_handle.Target.Value = vector;
		}
	}
}
