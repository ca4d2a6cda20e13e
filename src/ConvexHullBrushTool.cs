/*
 * Builds one convex hull mesh per stroke group from points sampled around the brush tip, then
 * turns it into a collider when the group ends. BeginStrokeGroup creates the hull in _currentHull,
 * and BeginStroke and EndStroke do nothing, so the points from every stroke in a group land in
 * that same hull. EndStrokeGroup attaches the collider and clears _currentHull, and after that
 * ParentStroke and EndStrokeGroup skip their work.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.ConvexHullBrushTip")]
public class ConvexHullBrushTool : BrushTool
{
	public readonly Sync<double> MinHullPointDistance;

	public readonly Sync<bool> FlatShading;

	public readonly Sync<float> PointSpread;

	public readonly SyncRef<Slot> TipAnchor;

	public readonly SyncRefList<MeshRenderer> MaterialPreviews;

	protected readonly SyncRef<ConvexHullMesh> _currentHull;

	protected readonly DriveRef<ConvexHullMesh> _previewMesh;

	protected readonly FieldDrive<float3> _previewMeshOffset;

	public override bool CanChangeSize => false;

	protected override float3 DefaultLocalTip
	{
		get
		{
			// Without an anchor the tip falls back to the tool's own origin. Otherwise the
			// anchor's world position is expressed in this tool's local space.
			if (TipAnchor.Target == null)
			{
				return float3.Zero;
			}
			return Slot.GlobalPointToLocal(TipAnchor.Target.GlobalPosition);
		}
	}

	public override floatQ LocalTipRotation
	{
		get
		{
			if (TipAnchor.Target == null)
			{
				return floatQ.Identity;
			}
			return Slot.GlobalRotationToLocal(TipAnchor.Target.GlobalRotation);
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		MinHullPointDistance.Value = 0.001;
		PointSpread.Value = 0.02f;
		// FixedMinimumPointDistance belongs to the base class, and this sets its default for this
		// tool.
		FixedMinimumPointDistance.Value = 0.03f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		var debugVisual = ConstructDebugVisual<PBS_Metallic>();
		MaterialPreviews.Add(debugVisual.visual.GetComponentInChildren<MeshRenderer>());
		Slot tip = debugVisual.tip;
		tip.GlobalPosition = debugVisual.cone.TopPoint;
		TipAnchor.Target = tip;
		Slot slot = Slot.AddSlot("Stroke Preview");
		_previewMeshOffset.Target = slot.Position_Field;
		ConvexHullMesh mesh = SlotMeshes.AttachMesh<ConvexHullMesh>(slot, CurrentMaterial.Target);
		_previewMesh.Target = mesh;
		HideOnStroke(_previewMesh.Target.Slot);
		MaterialPreviews.Add(mesh.Slot.GetComponent<MeshRenderer>());
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		foreach (MeshRenderer materialPreview in MaterialPreviews)
		{
			if (materialPreview != null)
			{
				// Null entries are skipped, so a renderer removed from the scene does not stop the
				// others from updating.
				materialPreview.Material.Target = CurrentMaterial.Target;
			}
		}
	}

	protected override Slot BeginStrokeGroup()
	{
		Slot strokeGroup = CreateStrokeGroupHolder("Convex Hull");
		_currentHull.Target = AttachStrokeMesh<ConvexHullMesh>(strokeGroup);
		// These settings are copied once, when the hull is created, so changing FlatShading or
		// MinHullPointDistance during a group leaves the hull already being drawn unchanged.
		_currentHull.Target.FlatShading.Value = FlatShading;
		_currentHull.Target.MinVertexDistance.Value = MinHullPointDistance;
		_currentHull.Target.HighPriorityIntegration.Value = true;
		return strokeGroup;
	}

	protected override Slot BeginStroke()
	{
		// No per-stroke slot is made, and points go straight into the group's hull.
		return null;
	}

	protected override void AddNewPoint()
	{
		// Each sampled point appends six entries spread around the tip, so the hull's point list
		// grows by six per sample.
		float3 center = _currentHull.Target.Slot.GlobalPointToLocal(Position.Value);
		float spread = PointSpread.Value;
		for (int i = 0; i < 6; i++)
		{
			float sign = (i % 2 == 0) ? spread : (0f - spread);
			// i % 2 picks the sign and i / 2 picks the axis. With spread 0.02, i = 0..5 gives
			// (0.02,0,0), (-0.02,0,0), (0,0.02,0), (0,-0.02,0), (0,0,0.02) and (0,0,-0.02), an
			// octahedron around the center.
			float3 offset = new float3((i / 2 == 0) ? sign : 0f, (i / 2 == 1) ? sign : 0f, (i / 2 == 2) ? sign : 0f);
			_currentHull.Target.Points.Append(center + offset);
		}
	}

	protected override void EndStroke()
	{
	}

	protected override void EndStrokeGroup()
	{
		if (!(_currentHull.Target == null))
		{
			_currentHull.Target.Slot.AttachComponent<ConvexHullCollider>().Mesh.Target = _currentHull.Target;
			// High-priority integration is held only while the group is being drawn.
			_currentHull.Target.HighPriorityIntegration.Value = false;
			_currentHull.Target = null;
		}
	}

	protected override void ParentStroke(Slot target)
	{
		if (!(_currentHull.Target == null))
		{
			_currentHull.Target.Slot.Parent = target;
		}
	}

	protected override void ChangeSize(float delta)
	{
	}
}
