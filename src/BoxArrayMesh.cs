/*
 * Builds one mesh of many boxes, one for each entry of Points, and each box takes its size,
 * rotation, color and UV scale from the entry at the same index in the other arrays. OnAwake
 * registers every array with a range tracker. PrepareAssetUpdateData then takes the range of
 * changed indices and snapshots the arrays, and UpdateMeshData rewrites only the boxes in that
 * range. Each box owns a fixed block of 24 vertices and 12 triangles, so box i starts at vertex
 * i*24 and at triangle i*12. ClearMeshData drops the cached submesh and box writer and marks
 * everything as changed, so the next update rewrites every box.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class BoxArrayMesh : ProceduralMesh
{
    public override int Version => 1;

    public readonly SyncArray<float3> Points;
    public readonly SyncArray<float3> Sizes;
    public readonly SyncArray<floatQ> Rotations;
    public readonly SyncArray<color> Colors;
    public readonly Sync<ColorProfile> ColorsProfile;
    public readonly SyncArray<float3> UV_Scales;

    private TriangleSubmesh submesh;
    private Box box;
    /// <summary>
    /// Number of boxes whose triangles are already connected; boxes below this count keep their
    /// index data from one update to the next.
    /// </summary>
    private int lastPointCount;

    private BufferUpdateRange updateRange;
    private RangeModificationTracker invalidRange = new RangeModificationTracker();

    private SyncArrayBuffer<float3> _points;
    private SyncArrayBuffer<float3> _sizes;
    private SyncArrayBuffer<floatQ> _rotations;
    private SyncArrayBuffer<color> _colors;
    private SyncArrayBuffer<float3> _uvs;
    private ColorProfile _colorsProfile;

    protected override void OnAwake()
    {
        base.OnAwake();

        invalidRange.TrackArray<float3>(Points);
        invalidRange.TrackArray<float3>(Sizes);
        invalidRange.TrackArray<floatQ>(Rotations);
        invalidRange.TrackArray<color>(Colors);
        invalidRange.TrackArray<float3>(UV_Scales);
    }

    protected override void PrepareAssetUpdateData()
    {
        // Takes the pending range of changed indices, measured against Points.Count. When nothing
        // changed, the snapshot is skipped and UpdateMeshData returns early as well.
        updateRange = invalidRange.GetUpdateRangeAndReset(Points.Count);

        if (!updateRange.needsUpdate)
            return;

        _points = Points.GetBuffer();
        _sizes = Sizes.GetBuffer();
        _rotations = Rotations.GetBuffer();
        _colors = Colors.GetBuffer();
        _uvs = UV_Scales.GetBuffer();
        _colorsProfile = ColorsProfile;
    }

    protected override void ClearMeshData()
    {
        box = null;
        submesh = null;
        invalidRange.InvalidateWhole();
    }

    protected override void UpdateMeshData(MeshX meshx)
    {
        if (!updateRange.needsUpdate)
            return;

        submesh = submesh ?? meshx.TryGetSubmesh<TriangleSubmesh>();
        int count = _points.count;


        // Worked case: 3 points give 72 vertices and 36 triangles, and the third box starts at
        // vertex 48 and triangle 24.
        int vertCount = count * 24;
        meshx.SetVertexCount(vertCount);

        int tribuffer = count * 12;
        submesh.SetCount(tribuffer);
        // A single Box writer is reused for every box; only its properties change before each
        // write.
        box = box ?? new Box(meshx.GetVertex(0));

        // Triangles are connected only for newly added boxes. Growing from 2 to 5 points connects
        // boxes 2, 3 and 4, while shrinking connects none.
        if (count > lastPointCount)
        {
            for (int i = lastPointCount; i < count; i++)
            {
                Box.ConnectTrianglesUnsafe(i * 24, i * 12, submesh);
            }
        }

        lastPointCount = count;

        meshx.HasColors = _colors.count > 0;
        meshx.HasUV0s = true;
        meshx.HasNormals = true;
        meshx.HasTangents = true;

        // The shared box's color is cleared when there are no per-box colors.
        if (!meshx.HasColors)
            box.Color = null;

        for (int i = updateRange.index; i < updateRange.endIndex; i++)
        {
            float3 pos = _points[i];
            // GetElement returns the given default when the array is shorter than Points, so a
            // missing rotation, size or UV scale falls back to identity or one.
            floatQ rot = _rotations.GetElement(i, floatQ.Identity);
            box.Position = pos;
            box.Rotation = rot;
            // A missing size falls back to one instead of throwing.
            box.Size = _sizes.GetElement(i, new float3(1, 1, 1));
            float3 uv = _uvs.GetElement(i, new float3(1, 1, 1));
            box.UVScale = uv;
            if (_colors.count != 0)
            {
                box.Color = new colorX(_colors.GetElement(i, color.White), _colorsProfile);
            }
            // Writes this box's 24 vertices at the offset of its own block.
            box.UpdateUnsafe(i * 24);
        }

        // The snapshots are dropped once they are written, so they are not held until the next
        // PrepareAssetUpdateData.
        _points = default;
        _sizes = default;
        _rotations = default;
        _colors = default;
        _uvs = default;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        // Data saved before type version 1 gets the gamma profile once loading finishes.
        if (control.GetTypeVersion(GetType()) < 1)
        {
            control.OnLoaded(this, () =>
            {
                ColorsProfile.Value = ColorProfile.Gamma;
            });
        }
    }
}
