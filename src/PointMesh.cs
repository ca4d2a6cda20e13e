/*
 * Builds a point cloud from parallel arrays, one point per entry of Points, with an optional size,
 * rotation, color and UVs for each point. Array edits are tracked by index range, so only the
 * changed points are rewritten. Changes to the color profile or to the sort settings force a full
 * rewrite. When Sort is on, the order of the submesh indices is rearranged by distance to
 * SortPoint after every rewrite or sort point change, without touching the vertex data.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class PointMesh : ProceduralMesh
{
    public override int Version => 1;

    public readonly SyncArray<float3> Points;
    public readonly SyncArray<float2> Sizes;
    public readonly SyncArray<float> Rotations;
    public readonly SyncArray<color> Colors;
    public readonly Sync<ColorProfile> ColorsProfile;
    public readonly SyncArray<float4> UVs;
    public readonly Sync<bool> Sort;
    public readonly Sync<float3> SortPoint;

    /// <summary>
    /// NaN never equals a real sort point, so the first sort always runs.
    /// </summary>
    private float3 _lastSortPoint = new float3(float.NaN, float.NaN, float.NaN);
    /// <summary>
    /// Sort key for each vertex, read by CompareSortDistances through the cached comparer.
    /// </summary>
    private float[] _sortDistances;
    private Comparer<int> _comparer;

    private PointSubmesh submesh;

    private RangeModificationTracker invalidRange = new RangeModificationTracker();
    private BufferUpdateRange updateRange;

    private SyncArrayBuffer<float3> _points;
    private SyncArrayBuffer<float2> _sizes;
    private SyncArrayBuffer<float> _rotations;
    private SyncArrayBuffer<color> _colors;
    private ColorProfile _colorsProfile;
    private SyncArrayBuffer<float4> _uvs;
    private bool _sort;
    private float3 _sortPoint;

    protected override void OnAwake()
    {
        base.OnAwake();

        invalidRange.TrackArray<float3>(Points);
        invalidRange.TrackArray<float2>(Sizes);
        invalidRange.TrackArray<float>(Rotations);
        invalidRange.TrackArray<color>(Colors);
        invalidRange.TrackArray<float4>(UVs);
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        if (control.GetTypeVersion(GetType()) < 1)
        {
            control.OnLoaded(this, () =>
            {
                ColorsProfile.Value = ColorProfile.Gamma;
            });
        }
    }

    protected override void PrepareAssetUpdateData()
    {
        // Compares against the last snapshot, so a change to any of these three settings rewrites
        // all points.
        if (_colorsProfile != ColorsProfile.Value || _sort != Sort.Value || !_sortPoint.Equals(SortPoint.Value))
            invalidRange.InvalidateWhole();

        updateRange = invalidRange.GetUpdateRangeAndReset(Points.Count);

        if (!updateRange.needsUpdate)
            return;

        _points = Points.GetBuffer();
        _sizes = Sizes.GetBuffer();
        _rotations = Rotations.GetBuffer();
        _colors = Colors.GetBuffer();
        _colorsProfile = ColorsProfile.Value;
        _uvs = UVs.GetBuffer();
        _sort = Sort.Value;
        _sortPoint = SortPoint.Value;

        invalidRange.Reset();
    }

    /// <summary>
    /// One point per entry of Points: its color (in ColorsProfile), UVs as UV0, size as UV1 and
    /// rotation as UV2's x, each missing entry taking white, zero, one and zero. With Sort the
    /// points are drawn farthest from SortPoint first.
    /// </summary>
    protected override void UpdateMeshData(MeshX meshx)
    {
        bool created = submesh == null;
        if (created)
        {
            submesh = meshx.AddSubmesh<PointSubmesh>();
        }
        if (updateRange.needsUpdate)
        {
            int count = _points.count;
            meshx.SetVertexCount(count);
            meshx.HasColors = true;
            meshx.SetUV_Dimension(0, 4);
            meshx.SetUV_Dimension(1, 2);
            meshx.SetUV_Dimension(2, 2);
            float4[] uvs = meshx.GetRawUVs_4D(0);
            float2[] sizes = meshx.GetRawUVs(1);
            float2[] rotations = meshx.GetRawUVs(2);
            for (int i = updateRange.index; i < updateRange.endIndex && i < count; i++)
            {
                meshx.RawPositions[i] = _points[i];
                // Colors are converted from ColorsProfile into the mesh's own profile.
                meshx.RawColors[i] = new colorX(_colors.GetElement(i, color.White), _colorsProfile).ToProfile(meshx.Profile).baseColor;
                uvs[i] = _uvs.GetElement(i, float4.Zero);
                sizes[i] = _sizes.GetElement(i, float2.One);
                rotations[i] = new float2(_rotations.GetElement(i, 0f), 0f);
            }
            // A change in the point count also marks the geometry for upload.
            created |= submesh.Count != count;
            submesh.SetCountAndSequence(count);
            // Resetting to NaN forces a re-sort after every rewrite, because positions may have
            // moved.
            _lastSortPoint = new float3(float.NaN, float.NaN, float.NaN);
        }
        if (_sort && _sortPoint != _lastSortPoint)
        {
            _lastSortPoint = _sortPoint;
            int count = submesh.Count;
            _sortDistances = _sortDistances.EnsureSize(count);
            // Example: points 1 and 3 units away get keys -1 and -9, and ascending order puts the
            // point 3 units away first.
            for (int i = 0; i < count; i++)
            {
                // Negated, so the farthest point sorts first.
                _sortDistances[i] = -(meshx.RawPositions[i] - _sortPoint).SqrMagnitude;
            }
            _comparer ??= Comparer<int>.Create(CompareSortDistances);
            // The indices are reset to vertex order before sorting, so each sort starts from the
            // same sequence.
            submesh.SetCountAndSequence(count);
            Array.Sort(submesh.RawIndicies, 0, count, _comparer);
        }
        uploadHint[MeshUploadHint.Flag.Geometry] = created;
    }

    protected override void ClearMeshData()
    {
        // The whole invalidation, together with dropping the submesh and the sort state, makes the
        // next update recreate and refill everything.
        invalidRange.InvalidateWhole();
        submesh = null;

        _lastSortPoint = new float3(float.NaN, float.NaN, float.NaN);
        _sortDistances = null;
    }

    private int CompareSortDistances(int a, int b)
    {
        return _sortDistances[a].CompareTo(_sortDistances[b]);
    }
}
