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
}
