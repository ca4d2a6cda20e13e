/*
 * Draws a tube between the world positions of two referenced slots, falling back to the mesh's own
 * slot when a reference is empty. OnAwake subscribes to WorldTransformChanged on the own slot, and
 * OnChanges subscribes on the referenced slots. Any movement therefore marks the component dirty
 * and reruns the mesh update. PrepareAssetUpdateData converts both endpoints into the own slot's
 * local space, and UpdateMeshData feeds them into a two-segment tube that is built once and
 * reused. OnDispose removes the subscriptions.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class SlotSegmentMesh : ProceduralMesh
{
	public readonly Sync<float> Radius;

	public readonly SyncRef<Slot> PointA;

	public readonly SyncRef<Slot> PointB;

	private TubeBuilder tube;

	private TubeSegment segmentA;

	private TubeSegment segmentB;

	private float3 pointA;

	private float3 pointB;

	private Slot _registeredPointA;

	private Slot _registeredPointB;

	// An empty reference resolves to this slot, so that endpoint lies at the slot's own position.
	public Slot CurrentPointA => PointA.Target ?? base.Slot;

	public Slot CurrentPointB => PointB.Target ?? base.Slot;

	public float3 LocalPointA
	{
		get
		{
			return base.Slot.GlobalPointToLocal(GlobalPointA);
		}
		set
		{
			// Setting a local point moves the referenced slot itself; with no reference it moves
			// this mesh's own slot.
			GlobalPointA = base.Slot.LocalPointToGlobal(in value);
		}
	}

	public float3 LocalPointB
	{
		get
		{
			return base.Slot.GlobalPointToLocal(GlobalPointB);
		}
		set
		{
			GlobalPointB = base.Slot.LocalPointToGlobal(in value);
		}
	}

	public float3 GlobalPointA
	{
		get
		{
			return CurrentPointA.GlobalPosition;
		}
		set
		{
			CurrentPointA.GlobalPosition = value;
		}
	}

	public float3 GlobalPointB
	{
		get
		{
			return CurrentPointB.GlobalPosition;
		}
		set
		{
			CurrentPointB.GlobalPosition = value;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		base.Slot.WorldTransformChanged += OnWorldTransformChanged;
		Radius.Value = 0.01f;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Resubscribes only when either resolved endpoint differs from the one registered;
		// unchanged targets keep their handlers, so none is added twice.
		if (_registeredPointA != CurrentPointA || _registeredPointB != CurrentPointB)
		{
			Unregister();
			_registeredPointA = CurrentPointA;
			// The own slot is skipped because OnAwake already subscribed it; subscribing again
			// would invoke the handler twice per move.
			if (_registeredPointA != base.Slot)
			{
				_registeredPointA.WorldTransformChanged += OnWorldTransformChanged;
			}
			_registeredPointB = CurrentPointB;
			if (_registeredPointB != base.Slot)
			{
				_registeredPointB.WorldTransformChanged += OnWorldTransformChanged;
			}
		}
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		Unregister();
		base.Slot.WorldTransformChanged -= OnWorldTransformChanged;
	}

	protected void OnWorldTransformChanged(Slot slot)
	{
		// Movement of the own slot or of either endpoint slot marks the component changed, so the
		// endpoints are recomputed.
		MarkChangeDirty();
	}

	protected void Unregister()
	{
		// Both registrations are cleared, so the next OnChanges compares against null and
		// subscribes afresh.
		if (_registeredPointA != null)
		{
			if (_registeredPointA != base.Slot)
			{
				_registeredPointA.WorldTransformChanged -= OnWorldTransformChanged;
			}
			_registeredPointA = null;
		}
		if (_registeredPointB != null)
		{
			if (_registeredPointB != base.Slot)
			{
				_registeredPointB.WorldTransformChanged -= OnWorldTransformChanged;
			}
			_registeredPointB = null;
		}
	}

	protected override void PrepareAssetUpdateData()
	{
		// Endpoints are stored relative to this slot because the tube's vertices are placed in its
		// local space.
		pointA = LocalPointA;
		pointB = LocalPointB;
	}

	protected override void ClearMeshData()
	{
		tube = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool meshUpdated = false;
		// The tube is built once per clear; later updates only reposition the two segments and
		// reset their radius.
		if (tube == null)
		{
			tube = new TubeBuilder(meshx, 6, SegmentedBuilder.Ends.Stroke, SegmentedBuilder.Shading.Flat);
			tube.AutoOrientSegments = true;
			segmentA = tube.AddSegment();
			segmentB = tube.AddSegment();
			meshUpdated = true;
		}
		segmentA.Position = pointA;
		segmentB.Position = pointB;
		segmentA.Radius = Radius.Value;
		segmentB.Radius = Radius.Value;
		tube.Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = meshUpdated;
	}
}
