/*
 * Describes a cone collider sized by Height and Radius and backed by a Bepu ConvexHull shape. Its
 * bounds are a box 2 × Radius wide and Height tall, centered on LocalBoundsOffset and transformed
 * into global space or into another slot's space. ShapeChanged reports edits to either size field.
 * Inertia is read from the hull already registered in the simulation under _shapeIndex, so
 * ComputeInertia relies on that shape existing.
 */
using SkyFrost.Base;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BepuPhysics;
using BepuPhysics.Collidables;
using BepuUtilities.Memory;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Physics/Colliders" })]
public partial class ConeCollider : PrimitiveShapeCollider<ConvexHull>
{
	private const float RESIZE_THRESHOLD = 0.001f;

	private const float MAX_SIZE_RATIO = 0.001f;

	// Number of points around the hull's rim; CONVEX_HULL_ANGLE_INCREMENT is a full turn divided
	// by this count.
	private const int CONVEX_HULL_POINTS = 32;

	/// <summary>
	/// Angle between consecutive points of segments of the collider's convex hull.
	///
	/// Equivalent to Pi * 2 / 32.
	/// </summary>
	private const float CONVEX_HULL_ANGLE_INCREMENT = (float)Math.PI / 16f;

	public readonly Sync<float> Height;

	public readonly Sync<float> Radius;

	protected override void OnAwake()
	{
		base.OnAwake();
		// The defaults give a cone one unit tall whose base is one unit across.
		Height.Value = 1f;
		Radius.Value = 0.5f;
	}

	public override bool HasBoundingBox => true;

	public override bool IsBoundingBoxAvailable => true;

	public override BoundingBox LocalBoundingBox
	{
		get
		{
			float3 localBoundsOffset = LocalBoundsOffset;
			// Radius fills both horizontal axes. For example, Radius 0.5 and Height 1 give a 1 × 1
			// × 1 box.
			float3 size = new float3((float)Radius * 2f, (float)Height, (float)Radius * 2f);
			return BoundingBox.CenterSize(in localBoundsOffset, in size);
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

	public override Task<BoundingBox> ComputeExactBounds(Slot space)
	{
		BoundingBox localBoundingBox = LocalBoundingBox;
		float4x4 localToSpaceMatrix = Slot.GetLocalToSpaceMatrix(space);
		return Task.FromResult(localBoundingBox.Transform(in localToSpaceMatrix));
	}

	protected override bool ShapeChanged
	{
		get
		{
			// True when either Height or Radius reports WasChanged.
			if (!Height.WasChanged)
			{
				return Radius.WasChanged;
			}
			return true;
		}
	}

	public Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial, bool trackPosition = true)
	{
		Slot slot = root.AddSlot(Slot.Name);
		if (trackPosition)
		{
			slot.SetupCopyTransform(Slot);
		}
		else
		{
			slot.CopyTransform(Slot);
		}
		// The mesh sits on a child "Offset" slot whose position is driven from Offset, so the
		// collider offset moves the mesh without touching the copied transform of the outer slot.
		Slot offsetSlot = slot.AddSlot("Offset");
		ConeMesh coneMesh = SlotMeshes.AttachMesh<ConeMesh>(offsetSlot, highlightMaterial);
		coneMesh.RadiusBase.DriveFrom(Radius);
		coneMesh.Height.DriveFrom(Height);
		offsetSlot.Position_Field.DriveFrom(Offset);
		return slot;
	}

	protected override void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia)
	{
		// The offset argument is not used; inertia comes straight from the stored hull at
		// _shapeIndex.
		simulation.Simulation.Shapes.GetShape<ConvexHull>(_shapeIndex.Index).ComputeInertia(mass, out inertia);
	}

	public override void DebugVisualize(in colorX color, float duration = 0f)
	{
		// Offset, Height and Radius are converted from slot space to global space before drawing,
		// so the slot's scale is applied to the debug cone.
		Debug.Cone(Slot.LocalPointToGlobal(Offset), Slot.LocalScaleToGlobal(Height), Slot.LocalScaleToGlobal(Radius), color, Slot.GlobalRotation, duration);
	}

	public override string ToString()
	{
		return $"ConeCollider. Radius: {Radius.Value}, Height: {Height.Value}, {base.ToString()}";
	}
}
