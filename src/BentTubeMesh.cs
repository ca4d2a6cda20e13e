using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class BentTubeMesh : ProceduralMesh
{
    public readonly Sync<float> Radius;

    public readonly Sync<int> Sides;

    public readonly Sync<int> Segments;

    public readonly Sync<float3> StartPoint;

    public readonly Sync<float3> DirectTargetPoint;

    public readonly Sync<float3> ActualTargetPoint;

    public readonly Sync<colorX> StartPointColor;

    public readonly Sync<colorX> EndPointColor;

    public readonly Sync<SegmentedBuilder.Ends> Ends;

    public readonly Sync<SegmentedBuilder.Shading> Shading;

    private float _radius;

    private int _sides;

    private int _segments;

    private float3 _startPoint;

    private float3 _directTarget;

    private float3 _actualTarget;

    private colorX _startColor;

    private colorX _endColor;

    private TubeBuilder tube;

    private SegmentedBuilder.Ends _ends;

    private SegmentedBuilder.Shading _shading;

    protected override void ClearMeshData()
    {
        tube = null;
    }

    protected override void PrepareAssetUpdateData()
    {
        _radius = Radius;
        // Sides and segments are clamped so the tube stays valid and its size bounded.
        _sides = MathX.Clamp((int)Sides, 3, 256);
        _segments = MathX.Clamp((int)Segments, 3, 4096);
        // Non-finite points fall back to the origin so the mesh gets no invalid vertices.
        _startPoint = MathX.FilterInvalid<float3>(StartPoint, default(float3));
        _directTarget = MathX.FilterInvalid<float3>(DirectTargetPoint, default(float3));
        _actualTarget = MathX.FilterInvalid<float3>(ActualTargetPoint, default(float3));
        _shading = Shading.Value;
        _ends = Ends.Value;
        _startColor = StartPointColor;
        _endColor = EndPointColor;
    }
}
