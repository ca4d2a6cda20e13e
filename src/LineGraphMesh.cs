/*
 * Plots a synced array of floats as a line graph across a rect. PrepareMeshUpdateData copies the
 * synced fields and the array buffer. GenerateMesh then reuses or rebuilds a Line2D with one point
 * per value, spaced evenly across the width, with height mapped from MinValue..MaxValue. The
 * values are read as a ring starting at StartIndex. Fewer than two values draw nothing.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

#pragma warning disable CS1591
namespace FenrefenEngine;

public class LineGraphMesh : RectMeshSource
{
    public readonly Sync<float> MinValue;
    public readonly Sync<float> MaxValue;

    [Range(0.001f, 4, "0.00")]
    public readonly Sync<float> Width;

    public readonly Sync<colorX> Color;

    public readonly Sync<float2> UVScale;

    public readonly Sync<int> StartIndex;

    public readonly SyncArray<float> Values;

    private Line2D? _line;
    private float _minValue;
    private float _maxValue;
    private float _width;
    private colorX _color;
    private float2 _uvScale;
    private int _startIndex;
    private SyncArrayBuffer<float> _values;

    protected override void OnAwake()
    {
        base.OnAwake();

        MinValue.Value = 0;
        MaxValue.Value = 1;
        Width.Value = 0.2f;
        Color.Value = colorX.White;
        UVScale.Value = float2.One;
    }

    public override void ClearMeshData()
    {
        _line = null;
        // Resetting the snapshot makes the count read as 0 until the next prepare.
        _values = default(SyncArrayBuffer<float>);
    }

    public override void GenerateMesh(TriangleSubmesh submesh, Rect rect, ref MeshUploadHint uploadHint)
    {
        int count = _values.count;

        if (_line == null || _line.PointCount != count)
        {
            _line?.Remove();
            // The old line is always dropped on a count change. With fewer than two values no new
            // one is made, and generation returns early.
            _line = null;

            if (count >= 2)
            {
                _line = new Line2D(submesh, count);
            }
        }

        if (_line == null)
        {
            return;
        }

        if (_line.VertexStartIndex < 0)
        {
            // Set after GeometryCleared, when the existing line's vertices have to be written into
            // the submesh again.
            _line.GenerateGeometry(submesh, count);
        }

        float invPoints = 1f / (count - 1);

        // Equal bounds would leave InverseLerp with no span, so every point lies flat at height 0
        // instead.
        if (_minValue.Approximately(_maxValue))
        {
            for (int i = 0; i < count; i++)
            {
                _line.Points[i] = rect.GetPoint(new float2(i * invPoints, 0f));
            }
        }
        else
        {
            // The start is wrapped first, then (_startIndex + i) % count walks the values as a
            // ring. For example, count 5 and start 3 read values 3, 4, 0, 1, 2.
            _startIndex = _startIndex.Repeat(count - 1);

            for (int i = 0; i < count; i++)
            {
                float value = _values[(_startIndex + i) % count];
                // MinValue maps to 0 and MaxValue to 1. For example, min 0, max 10 and value 2.5
                // give a height of 0.25.
                float normalized = MathX.InverseLerp(_minValue, _maxValue, value);
                _line.Points[i] = rect.GetPoint(new float2(i * invPoints, normalized));
            }
        }

        _line.Width = _width;
        _line.Color = _color;
        _line.UVScale = _uvScale;
        _line.Update();
    }

    public override void GeometryCleared()
    {
        if (_line != null)
        {
            _line.VertexStartIndex = -1;
            _line.TriangleStartIndex = -1;
        }
    }

    public override void PrepareMeshUpdateData()
    {
        _minValue = MinValue;
        _maxValue = MaxValue;
        _width = Width;
        _color = Color;
        _uvScale = UVScale;
        _startIndex = StartIndex;
        // GenerateMesh reads this buffer snapshot, not the synced array.
        _values = Values.GetBuffer();
    }
}
