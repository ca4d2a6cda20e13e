/*
 * Groups a mesh provider, a material provider and the renderer and collider built from them into
 * one value; the constructor copies its four arguments unchanged.
 */
namespace FenrefenEngine;

public struct AttachedModel<MESH, MATERIAL> where MESH : class, IAssetProvider<Mesh> where MATERIAL : class, IAssetProvider<Material>
{
    public MESH mesh;

    public MATERIAL material;

    public MeshRenderer renderer;

    public MeshCollider collider;

    public AttachedModel(MESH mesh, MATERIAL material, MeshRenderer renderer, MeshCollider collider)
    {
        this.mesh = mesh;
        this.material = material;
        this.renderer = renderer;
        this.collider = collider;
    }
}
