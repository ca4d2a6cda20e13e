/*
 * Turns a depth image and a color image into a point cloud with one vertex per depth pixel,
 * positioned and colored by ForEachPoint. UpdateMesh fills the vertices and sets geometryChanged
 * when the point submesh had to be added or the vertex count changed. FinishMesh then grows the
 * submesh so that it covers every vertex.
 */
using Elements.Assets;
using Elements.Core;


namespace FenrefenEngine
{
    [Category(new string[] { "Assets/Procedural Meshes" })]
    public class ColorDepthPointCloud : ColorDepthBase
    {
        /// <summary>
        /// One point per depth pixel, where the pixel lies and colored by it.
        /// </summary>
        protected override void UpdateMesh(MeshX meshx, Bitmap2D depthData, Bitmap2D colorData, ref bool geometryChanged)
        {
            if (meshx.TryGetSubmesh<PointSubmesh>() == null)
            {
                meshx.AddSubmesh<PointSubmesh>();
                geometryChanged = true;
            }
            geometryChanged |= meshx.EnsureVertexCount(depthData.Size.x * depthData.Size.y);
            meshx.HasColors = true;
            ForEachPoint(depthData, colorData, (index, position, c) =>
            {
                meshx.RawPositions[index] = position;
                meshx.RawColors[index] = c;
            });
        }

        protected override void FinishMesh(MeshX meshx)
        {
            var submesh = meshx.TryGetSubmesh<PointSubmesh>();
            int originalCount = submesh.Count;
            submesh.SetCount(meshx.VertexCount);
            // Only indices past the old count are written, each pointing at its own vertex: going
            // from 100 to 150 vertices fills indices 100 through 149.
            for (int i = originalCount; i < submesh.Count; i++)
            {
                submesh.RawIndicies[i] = i;
            }
        }
    }
}
