using Elements.Assets;
using Elements.Core;


namespace FenrefenEngine
{
    [Category(new string[] { "Assets/Procedural Meshes" })]
    public class ColorDepthPointCloud : ColorDepthBase
    {
        protected override void FinishMesh(MeshX meshx)
        {
            var submesh = meshx.TryGetSubmesh<PointSubmesh>();
            // Only indices past the previous count are written, because existing entries already
            // map each point to its own vertex.
            int originalCount = submesh.Count;
            submesh.SetCount(meshx.VertexCount);
            for (int i = originalCount; i < submesh.Count; i++)
            {
                submesh.RawIndicies[i] = i;
            }
        }
    }
}
