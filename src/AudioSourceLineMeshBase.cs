/*
 * Draws recent audio as a 2D line inside a rect. The base class fills a shared circular buffer
 * from the audio update, and each mesh generation resamples that buffer into a fixed number of
 * points while holding the same lock, then hands them to the subclass's GeneratePoints to place.
 * PrepareMeshUpdateData has to run before GenerateMesh, because generation reads only the private
 * copies of Points, Width, Color and UVScale that it takes. ClearMeshData and GeometryCleared
 * reset the cached Line2D so that the next generation rebuilds it or rewrites its vertices.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

#pragma warning disable CS1591
namespace FenrefenEngine;

public abstract class AudioSourceLineMeshBase<S> : AudioSourceMeshBase<S> where S : unmanaged, IAudioSample<S>
{
    public readonly Sync<int> Points;

    [Range(0.001f, 4, "0.00")]
    public readonly Sync<float> Width;

    [Range(0.01f, 1f, "0.00")]
    public readonly Sync<colorX> Color;

    public readonly Sync<float2> UVScale;

    private colorX _color;
    private int _points;
    private float _width;
    private float2 _uvScale;
    /// <summary>
    /// Reused between generations and resized to exactly the point count each time.
    /// </summary>
    private S[]? _generationBuffer;
    /// <summary>
    /// Null until the first generation or after ClearMeshData, and replaced whenever the point
    /// count changes.
    /// </summary>
    private Line2D? _line;

    protected override void OnAwake()
    {
        base.OnAwake();

        Points.Value = 256;
        Width.Value = 0.2f;
        HistoryLength.Value = 0.025f;
        Color.Value = colorX.White;
        UVScale.Value = float2.One;
    }

    protected abstract void GeneratePoints(S[] buffer, Rect rect, Line2D line, int points);

    /// <summary>
    /// Spreads the points evenly over the whole history, oldest first, and lays the line along
    /// them; missing history reads as silence.
    /// </summary>
    public override void GenerateMesh(TriangleSubmesh submesh, Rect rect, ref MeshUploadHint uploadHint)
    {
        int points = _points;
        // A new Line2D is made when there is none or Points changed, and the old one is removed
        // from the submesh first.
        if (_line == null || _line.PointCount != points)
        {
            _line?.Remove();
            _line = new Line2D(submesh, points);
            uploadHint[MeshUploadHint.Flag.Geometry] = true;
        }
        else if (_line.VertexStartIndex < 0)
        {
            // A VertexStartIndex of -1 comes from GeometryCleared, which means the line object
            // survives but its vertices must be written into the submesh again.
            _line.GenerateGeometry(submesh, points);
            uploadHint[MeshUploadHint.Flag.Geometry] = true;
        }

        _generationBuffer = _generationBuffer.EnsureExactSize(points);
        Span<S> samples = _generationBuffer.AsSpan();
        int read = 0;
        // InternalRunAudioUpdate replaces and writes _buffer under this same lock, so reading it
        // here must hold the lock too.
        lock (_lock)
        {
            if (_buffer != null)
            {
                long position = _buffer.OldestIndex;
                // The step is history length over point count. For example, 1200 samples over 256
                // points reads every 4.6875th sample, starting at the oldest.
                read = _buffer.Read(samples, ref position, (double)_buffer.Length / points);
            }
        }
        // With no buffer yet, read stays 0 and every point becomes a default (silent) sample.
        samples.Slice(read).Fill(default);

        GeneratePoints(_generationBuffer, rect, _line, points);
        _line.Width = _width;
        _line.Color = _color;
        _line.UVScale = _uvScale;
        _line.Update();
    }

    public override void ClearMeshData()
    {
        // The line is only dropped here, not removed, and the next GenerateMesh builds a fresh
        // one.
        _line = null;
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
        _color = Color.Value;
        // The lower bound of 2 keeps the subclasses' divisions by points - 1 away from zero. For
        // example, 1 becomes 2 and 100000 becomes 48000.
        _points = MathX.Clamp(Points, 2, 48000);
        _width = MathX.FilterInvalid(Width, 0f);
        _uvScale = UVScale;
    }
}
