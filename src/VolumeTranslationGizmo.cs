/*
 * Builds a gizmo with an empty custom-visual slot and a root slot holding a box mesh and a box
 * collider, whose sizes are handed to two field drives. OnAwake sets a cube size of 0.025 and
 * turns undo steps on. When an interaction begins, it can record an undo point for the target
 * field, then it stores the hit point and the anchor offset.
 */
using Elements.Core;
using FenrefenEngine.Undo;

#nullable enable

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class VolumeTranslationGizmo : Gizmo
{
	public readonly RootSpace PointSpace;

	public readonly RelayRef<IField<float3>> TargetPoint;

	public readonly Sync<bool> UseCustomVisual;

	protected readonly SyncRef<Slot> _customVisualRoot;

	protected readonly SyncRef<Slot> _visualRoot;

	public readonly Sync<float> CubeSize;

	public readonly Sync<bool> CreateUndoSteps;

	protected readonly FieldDrive<float3> _cubeSize;

	protected readonly FieldDrive<float3> _colliderSize;

	private float3 _toolOffset;

	private float3 _pointOffset;

	public Slot? CustomVisualRoot => _customVisualRoot.Target;

	protected override void OnAwake()
	{
		base.OnAwake();
		CubeSize.Value = 0.025f;
		CreateUndoSteps.Value = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_customVisualRoot.Target = base.Slot.AddSlot("CustomVisual");
		Slot slot = base.Slot.AddSlot("Root");
		_visualRoot.Target = slot;
		BoxMesh mesh = slot.AttachMesh<BoxMesh>(_material.Target, false);
		BoxCollider collider = slot.AttachComponent<BoxCollider>();
		// Once they are driven, the mesh and collider sizes change only through these drives.
		_cubeSize.Target = mesh.Size;
		_colliderSize.Target = collider.Size;
	}

	protected override void OnInteractionBegin(Slot targetSlot, float3 point, float3 direction, float3? anchor, bool useProjection)
	{
		if (CreateUndoSteps)
		{
			// The batch wraps the single undo point, so it appears as one translate step, and a
			// null target records nothing.
			base.World.BeginUndoBatch("Undo.Translate".AsLocaleKey());
			TargetPoint.Target?.CreateUndoPoint(true);
			base.World.EndUndoBatch();
		}
		_toolOffset = point;
		// Without an anchor, the point offset is zero.
		_pointOffset = anchor ?? float3.Zero;
	}

	// Ending does nothing, so both offsets stay until the next interaction begins.
	protected override void OnInteractionEnd()
	{
	}
}
