using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Attaches what shows a mesh on a slot: the mesh and material providers (new ones, or given) and
/// a mesh renderer drawing one with the other, optionally with a collider of the mesh.
/// </summary>
public static class SlotMeshes
{
	public static MeshRenderer AttachMesh(this Slot slot, IAssetProvider<Mesh> mesh, IAssetProvider<Material> material, int sortingOrder = 0)
	{
		MeshRenderer renderer = slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = mesh;
		renderer.Material.Target = material;
		renderer.SortingOrder.Value = sortingOrder;
		return renderer;
	}

	public static AttachedModel<M, MAT> AttachMesh<M, MAT>(this Slot slot, bool collider = false, int sortingOrder = 0) where M : ProceduralMesh, new() where MAT : MaterialProvider, new()
	{
		M mesh = slot.AttachComponent<M>();
		MAT material = slot.AttachComponent<MAT>();
		MeshRenderer renderer = slot.AttachMesh(mesh, material, sortingOrder);
		return new AttachedModel<M, MAT>(mesh, material, renderer, collider ? AttachCollider(slot, mesh) : null);
	}

	/// <summary>
	/// A new mesh of the type, drawn with the given material.
	/// </summary>
	public static M AttachMesh<M>(this Slot slot, IAssetProvider<Material> material, bool collider = false, int sortingOrder = 0) where M : ProceduralMesh, new()
	{
		M mesh = slot.AttachComponent<M>();
		slot.AttachMesh(mesh, material, sortingOrder);
		if (collider)
		{
			AttachCollider(slot, mesh);
		}
		return mesh;
	}

	/// <summary>
	/// A new material of the type, drawing the given mesh.
	/// </summary>
	public static MAT AttachMesh<MAT>(this Slot slot, IAssetProvider<Mesh> mesh, bool collider = false, int sortingOrder = 0) where MAT : MaterialProvider, new()
	{
		MAT material = slot.AttachComponent<MAT>();
		slot.AttachMesh(mesh, material, sortingOrder);
		if (collider)
		{
			AttachCollider(slot, mesh);
		}
		return material;
	}

	public static SphereMesh AttachSphere(this Slot slot, float radius, IAssetProvider<Material> material, bool collider = false)
	{
		SphereMesh sphere = slot.AttachMesh<SphereMesh>(material, collider);
		sphere.Radius.Value = radius;
		return sphere;
	}

	public static QuadMesh AttachQuad(this Slot slot, float2 size, IAssetProvider<Material> material, bool collider = false)
	{
		QuadMesh quad = slot.AttachMesh<QuadMesh>(material, collider);
		quad.Size.Value = size;
		return quad;
	}

	/// <summary>
	/// A skybox of a new material of the type, made the world's active one.
	/// </summary>
	public static MAT AttachSkybox<MAT>(this Slot slot) where MAT : MaterialProvider, new()
	{
		MAT material = slot.AttachComponent<MAT>();
		Skybox skybox = slot.AttachComponent<Skybox>();
		skybox.Material.Target = material;
		skybox.ActiveSkybox = true;
		return material;
	}

	private static MeshCollider AttachCollider(Slot slot, IAssetProvider<Mesh> mesh)
	{
		MeshCollider collider = slot.AttachComponent<MeshCollider>();
		collider.Mesh.Target = mesh;
		return collider;
	}
}
