/*
 * Contract for components that draw into a rect of a triangle submesh: prepare copies synced
 * state, generate writes the geometry, and the two clear calls reset cached geometry.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

#pragma warning disable CS1591

namespace FenrefenEngine;

public abstract class RectMeshSource : SyncObject
{
    public abstract void ClearMeshData();
    public abstract void GeometryCleared();
    public abstract void PrepareMeshUpdateData();
    public abstract void GenerateMesh(TriangleSubmesh submesh, Rect rect, ref MeshUploadHint uploadHint);
}
