/*
 * Physics collider with a box shape. CreateShape builds the Bepu Box from Size after
 * ProcessColliderSize, and inertia computation reuses that path without a simulation. Bounding
 * boxes are built from Size around LocalBoundsOffset and moved to world space with the slot's
 * matrix. A change to Size marks the shape as changed, and clearing resets that flag along with
 * the base flags.
 */
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A box of Size centred on Offset, in the slot's space.
/// </summary>
[Category(new string[] { "Physics/Colliders" })]
public class BoxCollider : PrimitiveShapeCollider<Box>, IHighlightable
{
	public readonly Sync<float3> Size;

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = float3.One;
	}

	public override bool HasBoundingBox => true;

	public override bool IsBoundingBoxAvailable => true;

	public override BoundingBox LocalBoundingBox
	{
		get
		{
			// The centre is LocalBoundsOffset, not Offset, and the box spans Size around it.
			float3 center = LocalBoundsOffset;
			float3 size = Size.Value;
			return BoundingBox.CenterSize(in center, in size);
		}
	}

	public override BoundingBox GlobalBoundingBox
	{
		get
		{
			BoundingBox localBoundingBox = LocalBoundingBox;
			float4x4 localToGlobal = Slot.LocalToGlobal;
			return localBoundingBox.Transform(in localToGlobal);
		}
	}

	// Without the Size flag, a resize alone would not count as a shape change.
	protected override bool ShapeChanged => base.ShapeChanged || Size.WasChanged;

	protected override void ClearShapeChanged()
	{
		base.ClearShapeChanged();
		Size.WasChanged = false;
	}

	protected override Box CreateShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		float3 size = Size.Value;
		ProcessColliderSize(ref size);
		// The margin never exceeds the thinnest side, so flat boxes (a canvas) stay flat.
		speculativeMargin = MathX.Min(MathX.Min(speculativeMargin, size.x), MathX.Min(size.y, size.z));
		// The box uses the processed size, the same size the margin was clamped to. For size (2,
		// 1, 0.01) and a margin of 0.1, the margin becomes 0.01.
		Box result = new Box(size.x, size.y, size.z);
		// Without a mass, the inertia is left zeroed and only the shape matters.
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
		// The margin is a local that is thrown away and only the inertia is kept. The null
		// simulation is fine because CreateShape never reads it.
		float speculativeMargin = 0f;
		CreateShape(null, ref offset, ref speculativeMargin, mass, out inertia);
	}

	public Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial, bool trackPosition = true)
	{
		// The highlight slot takes this slot's name. It follows this slot's transform when
		// trackPosition is set and otherwise copies it once.
		Slot slot = root.AddSlot(Slot.Name);
		if (trackPosition)
		{
			slot.SetupCopyTransform(Slot);
		}
		else
		{
			slot.CopyTransform(Slot);
		}
		Slot offset = slot.AddSlot("Offset");
		BoxMesh boxMesh = offset.AttachComponent<BoxMesh>();
		MeshRenderer meshRenderer = offset.AttachComponent<MeshRenderer>();
		meshRenderer.Mesh.Target = boxMesh;
		meshRenderer.Materials.Add(highlightMaterial);
		// Driving size and offset from this collider keeps the highlight box matching later edits.
		boxMesh.Size.DriveFrom(Size);
		offset.Position_Field.DriveFrom(Offset);
		return slot;
	}

	public override void DebugVisualize(in colorX color, float duration = 0f)
	{
		// Offset and Size pass through the slot into world space, so the drawn box follows the
		// slot's scale and rotation.
		Debug.Box(Slot.LocalPointToGlobal(Offset), Slot.LocalScaleToGlobal(Size), in color, Slot.GlobalRotation, duration);
	}

	public override string ToString()
	{
		return $"BoxCollider Size: {Size.Value}, {base.ToString()}";
	}
}
