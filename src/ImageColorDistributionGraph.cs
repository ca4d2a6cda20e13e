using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class ImageColorDistributionGraph : ProceduralMesh
{
    public enum Space
    {
        RGB,
        HSV
    }

    public readonly AssetRef<Texture2D> Texture;
    public readonly Sync<Space> ColorSpace;
    public readonly Sync<int> MaxTextureSize;

    public readonly Sync<float> BaseSize;
    public readonly Sync<float> AccumulateSize;
    public readonly Sync<float> MaxSize;
    public readonly Sync<float3> Scale;
    public readonly Sync<float> AlphaThreshold;

    protected override void OnAwake()
    {
        base.OnAwake();

        ColorSpace.Value = Space.RGB;
        // Larger textures are limited to this size before sampling to keep the graph cost bounded.
        MaxTextureSize.Value = 1024;
        BaseSize.Value = 0.001f;
        AccumulateSize.Value = 0.0001f;
        MaxSize.Value = 0.01f;
        Scale.Value = float3.One;
        AlphaThreshold.Value = 0.2f;
    }

    /// <summary>
    /// The graph is built asynchronously because it samples the whole texture.
    /// </summary>
    protected override bool UseAsyncUpdate => true;

    protected override void ClearMeshData()
    {
    }

    /// <summary>
    /// Used to lock access to the texture while the asynchronous update reads it.
    /// </summary>
    private object textureLock = new object();
}
