/*
 * Copies the source mesh and colors each vertex by its weight to the bone at BoneIndex: black
 * where that bone is not bound, otherwise a hue scaled from blue's hue at zero weight down to hue
 * 0 at full weight. The copy runs asynchronously under a read lock on the source; with no source
 * mesh the output is cleared.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class BoneWeightDiagnosticMesh : ProceduralMesh
{
    // Set once by the static constructor from pure blue; vertex hues are scaled down from it as
    // weight rises.
    private static readonly float BlueHue;

	public readonly AssetRef<Mesh> Mesh;

	public readonly Sync<int> BoneIndex;

	private int _boneIndex;

	protected override bool UseAsyncUpdate => true;

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
        _boneIndex = this.BoneIndex;
    }

	protected override async Task UpdateMeshDataAsync(MeshX meshx)
	{
        Mesh mesh = Mesh.Asset;
        if (mesh != null)
        {
            // The read lock is held only while copying, then released before the copy is
            // recolored.
            await mesh.RequestReadLock(this);
            meshx.Copy(mesh.Data, null, null);
            mesh.ReleaseReadLock(this);

            meshx.HasColors = true;
            if (!meshx.HasBoneBindings)
            {
                // Without bone bindings no vertex can be bound to the bone, so every vertex is
                // black.
                meshx.RawColors.AsSpan(0, meshx.VertexCount).Fill(color.Black);
                return;
            }
            for (int i = 0; i < meshx.VertexCount; i++)
            {
                BoneBinding boundBones = meshx.RawBoneBindings[i];
                int index = boundBones.FindBindingIndexForBone(_boneIndex);

                if (index < 0)
                {
                    meshx.RawColors[i] = color.Black;
                    continue;
                }
                float weight = boundBones.GetWeight(index);
                // A weight of 0.25 gives three quarters of blue's hue.
                float hue = BlueHue * (1f - weight);
                meshx.RawColors[i] = ColorHSV.Hue(hue);
            }
        } else
        {
            meshx.Clear();
        }
    }

	protected override void ClearMeshData()
	{
	}

	static BoneWeightDiagnosticMesh()
	{
		color blue = color.Blue;
		BlueHue = new ColorHSV(in blue).h;
	}
}
