using Elements.Core;

namespace FenrefenEngine
{
    public partial class Rig
    {
        /// <summary>
        /// Marks every bone of the hierarchy with a sphere of the radius (in the bone's space), in a
        /// child slot tagged DEBUG_BONE_TAG so ClearDebugSkeleton finds it again.
        /// </summary>
        public static void GenerateDebugVisual(BoneNode root, IAssetProvider<Material> material = null, float radius = 0.01f)
        {
            Slot visual = root.bone.AddSlot("Bone Debug", persistent: false);
            visual.Tag = DEBUG_BONE_TAG;
            SphereMesh sphere = visual.AttachComponent<SphereMesh>();
            sphere.Radius.Value = radius;
            MeshRenderer renderer = visual.AttachComponent<MeshRenderer>();
            renderer.Mesh.Target = sphere;
            renderer.Materials.Add(material);
            foreach (BoneNode child in root.children)
            {
                GenerateDebugVisual(child, material, radius);
            }
        }
    }
}
