/*
 * Plots the colors of a texture as a point cloud with one point per distinct color, so the cloud
 * shows how the image's colors are spread. The texture is read asynchronously under a read lock
 * and its pixels are counted per color. The counts are then turned into positions, vertex colors
 * and point sizes. The mesh is rebuilt in full on every update, so ClearMeshData has nothing to
 * drop.
 */
using Elements.Assets;
using Elements.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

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
        MaxTextureSize.Value = 1024;
        BaseSize.Value = 0.001f;
        AccumulateSize.Value = 0.0001f;
        MaxSize.Value = 0.01f;
        Scale.Value = float3.One;
        AlphaThreshold.Value = 0.2f;
    }

    protected override bool UseAsyncUpdate => true;

    protected override void ClearMeshData()
    {
    }

    /// <summary>
    /// Identity object passed both to the read lock request and to its release, which pairs the two
    /// calls.
    /// </summary>
    private object textureLock = new object();

    /// <summary>
    /// One point per distinct color of the texture (scaled down to MaxTextureSize, pixels under
    /// AlphaThreshold left out): placed in the color space (RGB as a cube around the center, HSV
    /// as a cylinder with hue around it, value up), times Scale, colored by it; its size (UV1)
    /// grows from BaseSize by AccumulateSize for each more pixel of that color, up to MaxSize.
    /// </summary>
    protected override async Task UpdateMeshDataAsync(MeshX meshx)
    {
        Texture2D texture = Texture.Asset;
        Space space = ColorSpace.Value;
        int maxSize = MaxTextureSize.Value;
        // All settings are read before the first await, so one pass uses one consistent set of
        // values even if they change while the texture is being read.
        float baseSize = BaseSize.Value, accumulate = AccumulateSize.Value, max = MaxSize.Value, threshold = AlphaThreshold.Value;
        float3 scale = Scale.Value;
        Dictionary<color32, int> counts = new Dictionary<color32, int>();
        if (texture != null)
        {
            // The finally block releases the lock even when reading or rescaling throws.
            await texture.RequestReadLock(textureLock);
            try
            {
                Bitmap2D data = await texture.GetReadableTextureData();
                // MathX.Max keeps the target size at 1 or more. If the texture data comes back
                // null, scaled stays null and the loop below runs zero times.
                Bitmap2D scaled = data?.GetRescaled(MathX.Max(1, maxSize));
                for (int y = 0; y < (scaled?.Size.y ?? 0); y++)
                {
                    for (int x = 0; x < scaled.Size.x; x++)
                    {
                        color c = scaled.GetPixel(x, y);
                        if (c.a >= threshold)
                        {
                            // Alpha is forced to 1 before keying, so pixels that differ only in
                            // alpha count as one color. Colors that convert to the same color32
                            // value also share one entry.
                            color32 key = (color32)new color(c.r, c.g, c.b, 1f);
                            counts[key] = counts.GetValueOrDefault(key) + 1;
                        }
                    }
                }
            }
            finally
            {
                texture.ReleaseReadLock(textureLock);
            }
        }
        PointSubmesh submesh = meshx.TryGetSubmesh<PointSubmesh>() ?? meshx.AddSubmesh<PointSubmesh>();
        // With no texture the dictionary is empty, which gives zero points. The result of
        // EnsureVertexCount becomes the geometry upload hint.
        bool changed = meshx.EnsureVertexCount(counts.Count);
        meshx.HasColors = true;
        float2[] sizes = meshx.GetRawUVs(1);
        int i = 0;
        foreach (KeyValuePair<color32, int> entry in counts)
        {
            color c = (color)entry.Key;
            float3 position;
            if (space == Space.HSV)
            {
                ColorHSV hsv = new ColorHSV(c);
                float angle = hsv.h * MathX.PI * 2f;
                // HSV example: a hue of 0.25 gives an angle of π/2, so x is 0 and z is the
                // saturation times 0.5; a value of 1 sits at y 0.5.
                position = new float3(MathX.Cos(angle) * hsv.s * 0.5f, hsv.v - 0.5f, MathX.Sin(angle) * hsv.s * 0.5f);
            }
            else
            {
                // RGB example: pure red (1,0,0) lands at (0.5,-0.5,-0.5) before Scale is applied.
                position = new float3(c.r, c.g, c.b) - new float3(0.5f, 0.5f, 0.5f);
            }
            meshx.RawPositions[i] = position * scale;
            meshx.RawColors[i] = c;
            // With the defaults, a color seen 5 times gets 0.001 + 0.0001*4 = 0.0014; the result
            // never exceeds MaxSize.
            float size = MathX.Min(baseSize + accumulate * (entry.Value - 1), max);
            sizes[i] = new float2(size, size);
            i++;
        }
        submesh.SetCountAndSequence(counts.Count);
        uploadHint[Renderite.Shared.MeshUploadHint.Flag.Geometry] = changed;
    }
}
