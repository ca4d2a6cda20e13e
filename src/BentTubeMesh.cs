/*
 * Builds a tube that bends from a start point towards a target, driven by synced settings that
 * PrepareAssetUpdateData clamps and snapshots for UpdateMeshData. The TubeBuilder is kept between
 * updates and recreated only when sides, end type or shading change. Changes in segment count are
 * handled by adding or removing segments at the end.
 */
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
        // Sides are clamped to 3–256 and Segments to 3–4096, so a Sides value of 2 becomes 3 and a
        // Segments value of 5000 becomes 4096. The minimum of 3 segments keeps the divisor for t
        // at least 2.
        _sides = MathX.Clamp((int)Sides, 3, 256);
        _segments = MathX.Clamp((int)Segments, 3, 4096);
        // Invalid points are replaced with the zero vector so the curve math gets usable input.
        _startPoint = MathX.FilterInvalid<float3>(StartPoint, default(float3));
        _directTarget = MathX.FilterInvalid<float3>(DirectTargetPoint, default(float3));
        _actualTarget = MathX.FilterInvalid<float3>(ActualTargetPoint, default(float3));
        _shading = Shading.Value;
        _ends = Ends.Value;
        _startColor = StartPointColor;
        _endColor = EndPointColor;
    }

    /// <summary>
    /// A tube of Segments points along the curve that leaves StartPoint heading for
    /// DirectTargetPoint and bends to end at ActualTargetPoint (a quadratic curve whose middle
    /// control point lies towards the direct target, half the distance to the actual one out),
    /// colored from the start color to the end color.
    /// </summary>
    protected override void UpdateMeshData(MeshX meshx)
    {
        bool rebuild = tube == null || tube.Points != _sides || tube.EndsType != _ends || tube.ShadingType != _shading;
        if (rebuild)
        {
            tube?.Remove();
            tube = new TubeBuilder(meshx, _sides, _ends, _shading, suppressAborted: false);
        }
        while (tube.SegmentCount < _segments)
        {
            tube.AddSegment();
        }
        while (tube.SegmentCount > _segments)
        {
            tube.RemoveLastSegment();
        }
        tube.AutoOrientSegments = true;
        // For example, with a start at the origin, an actual target at (4,0,0) and a direct target
        // at (0,2,0), reach is 2 and the control point is (0,2,0).
        float reach = (_actualTarget - _startPoint).Magnitude * 0.5f;
        float3 control = _startPoint + (_directTarget - _startPoint).Normalized * reach;
        for (int i = 0; i < _segments; i++)
        {
            // t runs from 0 at the first segment to exactly 1 at the last. With 3 segments it
            // takes the values 0, 0.5 and 1.
            float t = (float)i / (_segments - 1);
            TubeSegment segment = tube[i];
            // Nested lerps evaluate the quadratic curve. In the example above, at t = 0.5 the
            // inner points are (0,1,0) and (2,1,0), so the segment sits at (1,1,0).
            segment.Position = MathX.Lerp(MathX.Lerp(_startPoint, control, t), MathX.Lerp(control, _actualTarget, t), t);
            segment.Radius = _radius;
            segment.Color = MathX.Lerp(_startColor, _endColor, t);
        }
        tube.Update();
        // Only a rebuilt tube flags geometry; segment positions, radii and colors are re-uploaded
        // without it.
        uploadHint[Renderite.Shared.MeshUploadHint.Flag.Geometry] = rebuild;
    }
}
