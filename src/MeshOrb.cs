namespace FenrefenEngine;

public static partial class MeshOrb
{
	/// <summary>
	/// Orb radius in meters, 5 cm.
	/// </summary>
	public const float RADIUS = 0.05f;

	public static Slot ConstructMeshOrb(IAssetProvider<Mesh> mesh)
	{
		// The orb slot is created in the mesh's own world.
		Slot slot = mesh.World.AddSlot("MeshOrb");
		ConstructMaterialOrb(slot, mesh);
		return slot;
	}

	/// <summary>
	/// Makes the slot an orb standing for the mesh: a grabbable, snappable sphere of RADIUS (in
	/// the world's shared orb material) that hands the mesh on as its asset and reference.
	/// </summary>
	private static void ConstructMaterialOrb(Slot slot, IAssetProvider<Mesh> mesh)
	{
		PBS_Metallic material = slot.World.GetSharedComponentOrCreate<PBS_Metallic>("MeshOrbMaterial", delegate
		{
		});
		SphereMesh sphere = slot.AttachMesh<SphereMesh>(material);
		sphere.Radius.Value = RADIUS;
		slot.AttachComponent<SphereCollider>().Radius.Value = RADIUS;
		// Release leaves the orb under its current parent instead of moving it.
		slot.AttachComponent<Grabbable>().ReparentOnRelease.Value = false;
		slot.AttachComponent<Snapper>();
		slot.AttachComponent<AssetProxy<Mesh>>().AssetReference.Target = mesh;
		slot.AttachComponent<ReferenceProxy>().Reference.Target = mesh;
	}
}
