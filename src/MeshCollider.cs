using BepuPhysics;
using Elements.Core;
using BepuMesh = BepuPhysics.Collidables.Mesh;

namespace FenrefenEngine;

/// <summary>
/// The triangles of a mesh asset, scaled with the slot. Dual sided meshes get every triangle
/// twice, once facing each way.
/// </summary>
[Category(new string[] { "Physics/Colliders" })]
public class MeshCollider : MeshBasedCollider<BepuMesh, MeshColliderData>
{
	public readonly Sync<MeshColliderSidedness> Sidedness;

	protected override MeshColliderData Data => Sidedness.Value == MeshColliderSidedness.DualSided ? Mesh.Asset?.DualSidedColliderData : Mesh.Asset?.ColliderData;

	protected override bool ShapeChanged => base.ShapeChanged || Sidedness.WasChanged;

	protected override void ClearShapeChanged()
	{
		base.ClearShapeChanged();
		Sidedness.WasChanged = false;
	}

	protected override void RequestData(Mesh mesh)
	{
		if (Sidedness.Value == MeshColliderSidedness.DualSided)
		{
			mesh.RequestDualSidedColliderData(this);
		}
		else
		{
			mesh.RequestColliderData(this);
		}
	}

	protected override void CreateMeshShape(PhysicsSimulation simulation, out MeshColliderData data, out BepuMesh shape, out int version, ref float3 offset, ref float speculativeMargin, float? mass, out BodyInertia inertia)
	{
		data = Data;
		data.GetData(out shape, out version);
		// The shape shares the data's triangles and tree; only its scale is its own.
		float3 scale = float3.One;
		ProcessColliderSize(ref scale);
		shape.Scale = scale;
		inertia = default(BodyInertia);
	}

	protected override void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia)
	{
		// Mesh colliders never move as dynamic bodies.
		inertia = default(BodyInertia);
	}
}
