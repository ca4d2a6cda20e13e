/*
 * Provides a physics sphere for a slot, together with its bounding boxes, a highlight visual and a
 * debug drawing, all built from Radius and the inherited Offset. Radius starts at 0.5 on wake.
 * CreateShape passes the radius through ProcessColliderSize and folds the result into one radius.
 * ComputeInertia reuses CreateShape to get the inertia alone. ShapeChanged and ClearShapeChanged
 * add Radius's change flag to the base flags, so editing the radius counts as a shape change.
 */
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A sphere of Radius centred on Offset, in the slot's space.
/// </summary>
[Category(new string[] { "Physics/Colliders" })]
public class SphereCollider : PrimitiveShapeCollider<Sphere>, IHighlightable
{
	public readonly Sync<float> Radius;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 0.5f;
	}

	public override bool HasBoundingBox => true;

	public override bool IsBoundingBoxAvailable => true;

	public override BoundingBox LocalBoundingBox
	{
		get
		{
			float3 center = LocalBoundsOffset;
			// The size is the diameter on every axis, before slot scale: a radius of 0.5 gives a
			// 1×1×1 box centred on LocalBoundsOffset.
			float3 size = float3.One * (Radius.Value * 2f);
			return BoundingBox.CenterSize(in center, in size);
		}
	}

	public override BoundingBox GlobalBoundingBox
	{
		get
		{
			BoundingBox localBoundingBox = LocalBoundingBox;
			float4x4 localToGlobal = Slot.LocalToGlobal;
			// Slot position, rotation and scale come in only here, through the local-to-global
			// matrix. LocalBoundingBox stays in slot space.
			return localBoundingBox.Transform(in localToGlobal);
		}
	}

	protected override bool ShapeChanged => base.ShapeChanged || Radius.WasChanged;

	protected override void ClearShapeChanged()
	{
		base.ClearShapeChanged();
		// The flag is cleared together with the base flags, so the next ShapeChanged check reports
		// only later radius edits.
		Radius.WasChanged = false;
	}

	protected override Sphere CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		// A sphere stays round: the scaled radius is the average over the three axes.
		float3 size = float3.One * Radius.Value;
		ProcessColliderSize(ref size);
		// Worked example: if the processed size comes out as (1, 0.5, 0.75), the radius is 2.25 /
		// 3 = 0.75.
		float radius = (size.x + size.y + size.z) / 3f;
		// The margin is capped at the radius: a margin of 0.1 on a sphere of radius 0.05 becomes
		// 0.05.
		speculativeMargin = MathX.Min(speculativeMargin, radius);
		Sphere result = new Sphere(radius);
		// With no mass, inertia stays default.
		if (mass.HasValue)
		{
			result.ComputeInertia(mass.Value, out inertia);
		}
		else
		{
			inertia = default(BodyInertia);
		}
		return result;
	}

	protected override void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia)
	{
		float speculativeMargin = 0f;
		// The simulation is passed as null and the margin starts at 0. CreateShape never reads the
		// simulation, and the adjusted margin is thrown away here.
		CreateShape(null, ref offset, ref speculativeMargin, mass, out inertia);
	}

	public Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial, bool trackPosition = true)
	{
		Slot slot = root.AddSlot(Slot.Name);
		// With trackPosition true, the highlight keeps following the collider's slot transform.
		// Otherwise the transform is copied once.
		if (trackPosition)
		{
			slot.SetupCopyTransform(Slot);
		}
		else
		{
			slot.CopyTransform(Slot);
		}
		Slot offset = slot.AddSlot("Offset");
		SphereMesh sphereMesh = offset.AttachComponent<SphereMesh>();
		MeshRenderer meshRenderer = offset.AttachComponent<MeshRenderer>();
		meshRenderer.Mesh.Target = sphereMesh;
		meshRenderer.Materials.Add(highlightMaterial);
		// Both drives keep the highlight in step with later edits to Radius and Offset. The mesh
		// gets the unscaled radius, and scale comes from the copied transform.
		sphereMesh.Radius.DriveFrom(Radius);
		offset.Position_Field.DriveFrom(Offset);
		return slot;
	}

	public override void DebugVisualize(in colorX color, float duration = 0f)
	{
		// The centre and radius are converted to global space, so the drawing matches slot scale.
		Debug.Sphere(Slot.LocalPointToGlobal(Offset), Slot.LocalScaleToGlobal(Radius), in color, 2, duration);
	}

	public override string ToString()
	{
		return $"SphereCollider Radius: {Radius.Value}, {base.ToString()}";
	}
}
