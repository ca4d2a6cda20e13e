using Elements.Core;

#pragma warning disable CS1591

namespace FenrefenEngine;

/// <summary>
/// Bone-shaped mesh along Length, with Width and a split point given as a fraction of the length.
/// </summary>
[Category("Assets/Procedural Meshes")]
public class RigBoneMesh : ProceduralMesh
{
    public readonly Sync<float> Length;
    public readonly Sync<float> Width;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> NormalizedSplitPosition;

    private float _length;
    private float _width;
    private float _baseRatio;

    protected override void OnAwake()
    {
        base.OnAwake();
        Length.Value = 1f;
        Width.Value = 0.1f;
        NormalizedSplitPosition.Value = 0.2f;
    }

    /// <summary>
    /// These are the four corners of a unit square, in order around its edge.
    /// </summary>
    private static readonly float2[] OFFSETS = new float2[]
    {
        new float2(-1f, -1f),
        new float2(1f, -1f),
        new float2(1f, 1f),
        new float2(-1f, 1f)
    };

    protected override void PrepareAssetUpdateData()
    {
        // Negative length and width are raised to 0, and the split position is clamped to 0..1.
        _length = Length.Value.Max(0f);
        _width = Width.Value.Max(0f);
        _baseRatio = NormalizedSplitPosition.Value.Clamp01();
    }

    protected override void ClearMeshData()
    {
    }
}
