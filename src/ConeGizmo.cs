using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Shows a cone from the target slot along the forward axis of TargetRotation (given in
/// DirectionSpace), TargetHeight long and TargetAngle degrees wide (the full opening). The handle
/// at the cone's end aims it and sets its height; the handle on its rim sets the angle.
/// </summary>
[Category(new string[] { "Hidden" })]
public class ConeGizmo : Component
{
	public readonly SyncRef<Slot> TargetSlot;

	public readonly RootSpace DirectionSpace;

	public readonly RelayRef<IField<float>> TargetHeight;

	public readonly RelayRef<IField<float>> TargetAngle;

	public readonly RelayRef<IField<floatQ>> TargetRotation;

	protected readonly SyncRef<OverlayFresnelMaterial> _material;

	protected readonly FieldDrive<floatQ> _visualRotation;

	protected readonly FieldDrive<float3> _visualPosition;

	protected readonly FieldDrive<float3> _visualScale;

	protected readonly FieldDrive<float3> _endHandle;

	protected readonly FieldDrive<float3> _rimHandle;

	/// <summary>
	/// The cone's axis in the world.
	/// </summary>
	public float3 GlobalDirection => DirectionSpace.Space.LocalRotationToGlobal(TargetRotation.Target?.Value ?? floatQ.Identity) * float3.Forward;

	/// <summary>
	/// The cone's height in world units (0 without a target height).
	/// </summary>
	public float GlobalHeight => DirectionSpace.Space.LocalScaleToGlobal(TargetHeight.Target?.Value ?? 0f);

	/// <summary>
	/// The rim's radius in world units.
	/// </summary>
	public float GlobalRadius => GlobalHeight * MathX.Tan((TargetAngle.Target?.Value ?? 0f) * 0.5f * MathX.Deg2Rad);

	protected override void OnAttach()
	{
		base.OnAttach();
		_material.Target = Slot.AttachComponent<OverlayFresnelMaterial>();
		GizmoHelper.SetupMaterial(_material.Target, colorX.White);
		Slot visual = Slot.AddSlot("Cone");
		ConeMesh cone = visual.AttachMesh<ConeMesh>(_material.Target);
		cone.Height.Value = 1f;
		cone.RadiusBase.Value = 1f;
		cone.Caps.Value = false;
		_visualRotation.Target = visual.Rotation_Field;
		_visualPosition.Target = visual.Position_Field;
		_visualScale.Target = visual.Scale_Field;
		_endHandle.Target = AddHandle("End");
		_endHandle.SetupValueSetHook(EndMoved);
		_rimHandle.Target = AddHandle("Rim");
		_rimHandle.SetupValueSetHook(RimMoved);
	}

	public void SetColor(colorX color)
	{
		GizmoHelper.SetupMaterial(_material.Target, color);
	}

	private Sync<float3> AddHandle(string name)
	{
		Slot handle = Slot.AddSlot(name);
		handle.AttachSphere(0.01f, _material.Target, collider: true);
		handle.AttachComponent<Grabbable>();
		return handle.Position_Field;
	}

	/// <summary>
	/// Where a handle is in the world, measured there since a grabbed handle is held under the hand.
	/// </summary>
	private static float3 HandlePoint(IField<float3> field, float3 position)
	{
		Slot handle = field.FindNearestParent<Slot>();
		return handle?.Parent?.LocalPointToGlobal(in position) ?? position;
	}

	private void EndMoved(IField<float3> field, float3 position)
	{
		float3 offset = HandlePoint(field, position) - Slot.GlobalPosition;
		float distance = offset.Magnitude;
		if (distance < 1E-06f)
		{
			return;
		}
		if (TargetRotation.Target is IField<floatQ> rotation)
		{
			floatQ global = DirectionSpace.Space.LocalRotationToGlobal(rotation.Value);
			floatQ turn = floatQ.FromToRotation(GlobalDirection, offset / distance);
			rotation.Value = DirectionSpace.Space.GlobalRotationToLocal(turn * global);
		}
		if (TargetHeight.Target is IField<float> height)
		{
			height.Value = DirectionSpace.Space.GlobalScaleToLocal(distance);
		}
	}

	private void RimMoved(IField<float3> field, float3 position)
	{
		if (!(TargetAngle.Target is IField<float> angle))
		{
			return;
		}
		float3 offset = HandlePoint(field, position) - Slot.GlobalPosition;
		float3 direction = GlobalDirection;
		float along = MathX.Dot(offset, direction);
		float across = (offset - direction * along).Magnitude;
		if (along > 1E-06f)
		{
			angle.Value = 2f * MathX.Atan2(across, along) * MathX.Rad2Deg;
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (TargetSlot.Target != null)
		{
			Slot.GlobalPosition = TargetSlot.Target.GlobalPosition;
		}
		float3 direction = Slot.GlobalDirectionToLocal(GlobalDirection).Normalized;
		float height = Slot.GlobalScaleToLocal(GlobalHeight);
		float radius = Slot.GlobalScaleToLocal(GlobalRadius);
		// The mesh stands along its Y axis with the tip up, so the tip is turned back to the center.
		floatQ rotation = floatQ.FromToRotation(float3.Up, -direction);
		if (_visualRotation.IsLinkValid)
		{
			_visualRotation.Target.Value = rotation;
		}
		if (_visualPosition.IsLinkValid)
		{
			_visualPosition.Target.Value = direction * (height * 0.5f);
		}
		if (_visualScale.IsLinkValid)
		{
			_visualScale.Target.Value = new float3(radius, height, radius);
		}
		if (_endHandle.IsLinkValid)
		{
			_endHandle.Target.Value = direction * height;
		}
		if (_rimHandle.IsLinkValid)
		{
			_rimHandle.Target.Value = direction * height + (rotation * float3.Right) * radius;
		}
	}
}
