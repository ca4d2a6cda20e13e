/*
 * Wraps any RectMeshSource as a standalone procedural mesh. Prepare and clear are forwarded to the
 * contained source, and generation passes it the snapshotted Rect and the mesh's triangle submesh.
 */
using Elements.Assets;
using Elements.Core;

#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
[GenericTypes(GenericTypesAttribute.TypeMode.DerivedTypes, typeof(RectMeshSource))]
public class StandaloneRectMesh<M> : ProceduralMesh where M : RectMeshSource, new()
{
    public readonly Sync<Rect> Rect;

    public readonly M Mesh;

    private Rect _rect;

    protected override void PrepareAssetUpdateData()
    {
        _rect = Rect.Value;
        // The rect is copied together with the source's own snapshot, so UpdateMeshData sees both
        // from the same prepare.
        Mesh.PrepareMeshUpdateData();
    }

    protected override void ClearMeshData()
    {
        Mesh.ClearMeshData();
    }

    protected override void UpdateMeshData(MeshX meshx)
    {
        Mesh.GenerateMesh((TriangleSubmesh)meshx, _rect, ref uploadHint);
    }
}
