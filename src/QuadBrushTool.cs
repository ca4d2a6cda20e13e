/*
 * A point brush that places quads into one QuadArrayMesh per stroke group, and shows a preview
 * quad mesh under the tool's slot that is hidden while stroking. BeginStrokeGroup creates the
 * holder slot and mesh, and EndStrokeGroup gives it a collider and clears the reference. Quad
 * rotations come from Euler angles between MinRotation and MaxRotation, expressed in
 * RotationSpace.
 */
using System;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.QuadBrushTip")]
public partial class QuadBrushTool : PointBrushTool
{
	public readonly Sync<float3> Pivot;

	public readonly Sync<bool> DualSided;

	public readonly Sync<float3> MinRotation;

	public readonly Sync<float3> MaxRotation;

	public readonly RootSpace RotationSpace;

	protected readonly SyncRef<MeshRenderer> _previewRenderer;

	protected readonly DriveRef<QuadArrayMesh> _previewMesh;

	protected readonly FieldDrive<float3> _previewMeshOffset;

	protected readonly FieldDrive<floatQ> _previewMeshRotation;

	private QuadArrayMesh _quadMesh;

	protected override float3 DrawingScale => _quadMesh.Slot.GlobalScale;

	protected floatQ GetGlobalRotation(bool smooth = false)
	{
		floatQ value;
		if (smooth)
		{
			// The sine of world time makes the angle oscillate between the two Euler bounds with a
			// period of about 18.9 seconds (2π / 0.333), instead of jumping randomly.
			float t = MathX.Pack(MathX.Sin((float)base.Time.WorldTime * 0.333f));
			float3 minEuler = MinRotation;
			float3 maxEuler = MaxRotation;
			float3 euler = MathX.Lerp(in minEuler, in maxEuler, t);
			value = floatQ.Euler(in euler);
		}
		else
		{
			float3 minEuler = MinRotation;
			float3 maxEuler = MaxRotation;
			// Random Euler angles within the bounds, drawn again on each call.
			float3 euler = RandomX.Range(in minEuler, in maxEuler);
			value = floatQ.Euler(in euler);
		}
		// The angles are local to RotationSpace and are converted to a global rotation here.
		return RotationSpace.Space.LocalRotationToGlobal(in value);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Slot slot = base.Slot.AddSlot("Preview");
		_previewMeshOffset.Target = slot.Position_Field;
		QuadArrayMesh value = SlotMeshes.AttachMesh<QuadArrayMesh>(slot, CurrentMaterial.Target);
		_previewMesh.Target = value;
		_previewRenderer.Target = slot.GetComponent<MeshRenderer>();
		// By default, rotations are relative to the tool's own slot.
		RotationSpace.UseLocalSpaceOf(base.Slot);
		HideOnStroke(slot);
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		IAssetProvider<Material> target = CurrentMaterial.Target;
		// Keeps the preview's material in step with the currently selected brush material.
		_previewRenderer.Target.Material.Target = target;
	}

	protected override Slot BeginStrokeGroup()
	{
		Slot slot = CreateStrokeGroupHolder("Quads");
		_quadMesh = AttachStrokeMesh<QuadArrayMesh>(slot);
		return slot;
	}

	protected override void EndStrokeGroup()
	{
		base.EndStrokeGroup();
		if (_quadMesh != null && !_quadMesh.IsRemoved)
		{
			// The collider is attached only once the group ends, after its quads are finished.
			// Clearing _quadMesh means the next group starts a new mesh.
			MeshCollider meshCollider = _quadMesh.Slot.AttachComponent<MeshCollider>();
			meshCollider.Mesh.Target = _quadMesh;
			_quadMesh = null;
		}
	}

	protected override void ParentStroke(Slot target)
	{
		if (_quadMesh != null)
		{
			_quadMesh.Slot.Parent = target;
		}
	}
}
