/*
 * Gizmo for dragging along a single axis: it builds an arrow, a cylinder collider and two helper
 * line segments under its slot, and maps a pointer ray onto the axis line. The axis is stored
 * relative to AxisSpace and converted into this slot's local space for each projection. When an
 * interaction begins it can record undo points for both relay targets and captures the hit and
 * anchor positions along the axis. The line segments are visible only between interaction begin
 * and end.
 */
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public partial class AxisTranslationGizmo : Gizmo
{
	public readonly Sync<float3> Axis;

	public readonly RootSpace AxisSpace;

	public readonly RootSpace PointSpace;

	public readonly RelayRef<IField<float3>> TargetPoint;

	public readonly RelayRef<IField<float>> TargetValue;

	public readonly Sync<bool> UseCustomVisual;

	protected readonly SyncRef<Slot> _customVisualRoot;

	public readonly Sync<float> ArrowLength;

	public readonly Sync<bool> CreateUndoSteps;

	protected readonly SyncRef<Slot> _visualRoot;

	protected readonly FieldDrive<floatQ> _visualRot;

	protected readonly FieldDrive<float3> _arrowVector;

	protected readonly SyncRef<ArrowMesh> _arrow;

	protected readonly DriveRef<CylinderCollider> _collider;

	protected readonly SyncRef<Slot> _linesRoot;

	protected readonly SyncRef<SegmentMesh> _line0;

	protected readonly SyncRef<SegmentMesh> _line1;

	private float3 _toolOffset;

	private float3 _pointOffset;

	// Axis is a direction in AxisSpace's space, so changing AxisSpace reorients the gizmo without
	// changing the stored value.
	public float3 GlobalAxis => AxisSpace.Space.LocalDirectionToGlobal(Axis.Value);

	// Normalized so that projecting onto it gives the component along the axis: a point (0.2, 0.5,
	// 0) on axis (0, 1, 0) projects to (0, 0.5, 0).
	public float3 LocalAxis => Slot.GlobalDirectionToLocal(GlobalAxis).Normalized;

	public Slot CustomVisualRoot => _customVisualRoot.Target;

	protected override void OnAwake()
	{
		base.OnAwake();
		Axis.Value = float3.Forward;
		ArrowLength.Value = 0.15f;
		CreateUndoSteps.Value = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_customVisualRoot.Target = Slot.AddSlot("CustomVisual");
		Slot slot = Slot.AddSlot("Root");
		_visualRoot.Target = slot;
		_visualRot.Target = slot.Rotation_Field;
		_arrow.Target = SlotMeshes.AttachMesh<ArrowMesh>(slot.AddSlot("Arrow"), _material.Target);
		Slot currentSlot = slot.AddSlot("Collider");
		currentSlot.LocalRotation = floatQ.AxisAngle(float3.Right, 90f);
		_collider.Target = currentSlot.AttachComponent<CylinderCollider>();
		_arrowVector.Target = _arrow.Target.Vector;
		Slot linesRoot = Slot.AddSlot("Lines");
		_linesRoot.Target = linesRoot;
		// The helper lines start hidden. OnInteractionBegin shows them and OnInteractionEnd hides
		// them again.
		_linesRoot.Target.ActiveSelf = false;
		SegmentMesh line0 = SlotMeshes.AttachMesh<SegmentMesh>(linesRoot, _material.Target);
		SegmentMesh line1 = SlotMeshes.AttachMesh<SegmentMesh>(linesRoot, _material.Target);
		// Only the first segment is tied to the active point here.
		line0.SlotA.Target = _activePoint.Target;
		line0.Radius.Value = LINE_RADIUS;
		line1.Radius.Value = LINE_RADIUS;
		_line0.Target = line0;
		_line1.Target = line1;
	}

	protected override void OnInteractionBegin(Slot targetSlot, float3 point, float3 direction, float3? anchor, bool useProjection)
	{
		if (CreateUndoSteps.Value)
		{
			// Both targets' undo points go into one batch, so they are recorded as a single undo
			// step.
			World.BeginUndoBatch("Undo.TranslateAlongAxis".AsLocaleKey());
			TargetPoint.Target?.CreateUndoPoint();
			TargetValue.Target?.CreateUndoPoint();
			World.EndUndoBatch();
		}
		float3 localAxis = LocalAxis;
		// The hit point's position along the axis is kept for the rest of the interaction.
		_toolOffset = MathX.Project(point, localAxis);
		// Without an anchor, the point offset falls back to zero.
		if (!anchor.HasValue)
		{
			_pointOffset = float3.Zero;
		}
		else
		{
			_pointOffset = MathX.Project(anchor.Value, localAxis);
		}
		_linesRoot.Target.ActiveSelf = true;
	}

	protected override void OnInteractionEnd()
	{
		_linesRoot.Target.ActiveSelf = false;
	}

	protected override float3 ComputeProjectedPoint(float3 origin, float3 direction)
	{
		float3 pointA = float3.Zero;
		float3 localAxis = LocalAxis;
		// Finds the closest points between the pointer ray and the axis line through the local
		// origin. When that call reports failure, the ray origin is returned unchanged.
		if (MathX.ClosestPointsBetweenLines(in origin, in direction, in pointA, in localAxis, out var _, out var pointOnAxis))
		{
			return pointOnAxis;
		}
		return origin;
	}
}
