/*
 * Builds a mesh directly from synced arrays of vertex attributes and from per-submesh index lists,
 * writing only what changed. One range tracker records which part of the vertex arrays was edited.
 * PrepareAssetUpdateData turns that into one update range, takes buffer snapshots only when an
 * update is needed, and collects the submeshes, each of which snapshots its own indices and range.
 * UpdateMeshData then copies the changed range of every attribute into the MeshX, padding shorter
 * arrays with defaults. It also brings the mesh's submesh list in line with Submeshes.
 * ClearMeshData marks the whole vertex range invalid.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

#pragma warning disable CS1591
namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class RawMesh : ProceduralMesh
{
    /// <summary>
    /// Number of UV channels, which sizes the accessor switches and _uvDimensions.
    /// </summary>
    public const int UV_COUNT = 8;

    public readonly SyncArray<float3> Points;
    public readonly SyncArray<float3> Normals;
    public readonly SyncArray<float4> Tangents;

    public readonly SyncArray<float4> UV0s;
    public readonly SyncArray<float4> UV1s;
    public readonly SyncArray<float4> UV2s;
    public readonly SyncArray<float4> UV3s;
    public readonly SyncArray<float4> UV4s;
    public readonly SyncArray<float4> UV5s;
    public readonly SyncArray<float4> UV6s;
    public readonly SyncArray<float4> UV7s;

    /// <summary>
    /// Maps channel index 0..7 to its synced array; any other index throws.
    /// </summary>
    private SyncArray<float4> GetUVarray(int index) => index switch
    {
        0 => UV0s,
        1 => UV1s,
        2 => UV2s,
        3 => UV3s,
        4 => UV4s,
        5 => UV5s,
        6 => UV6s,
        7 => UV7s,
        _ => throw new ArgumentOutOfRangeException(nameof(index))
    };

    public readonly Sync<int> UV0_Dimensions;
    public readonly Sync<int> UV1_Dimensions;
    public readonly Sync<int> UV2_Dimensions;
    public readonly Sync<int> UV3_Dimensions;
    public readonly Sync<int> UV4_Dimensions;
    public readonly Sync<int> UV5_Dimensions;
    public readonly Sync<int> UV6_Dimensions;
    public readonly Sync<int> UV7_Dimensions;

    private int GetUVDimension(int index) => index switch
    {
        0 => UV0_Dimensions,
        1 => UV1_Dimensions,
        2 => UV2_Dimensions,
        3 => UV3_Dimensions,
        4 => UV4_Dimensions,
        5 => UV5_Dimensions,
        6 => UV6_Dimensions,
        7 => UV7_Dimensions,
        _ => throw new ArgumentOutOfRangeException(nameof(index))
    };

    public readonly Sync<int> UV8_Dimensions;

    public readonly SyncArray<color> Colors;
    public readonly Sync<ColorProfile> ColorsProfile;

    public readonly SyncList<RawSubmesh> Submeshes;

    protected override void OnAwake()
    {
        base.OnAwake();

        // All attribute arrays share one tracker, so an edit to any of them rewrites that range of
        // every attribute.
        invalidRange.TrackArray(Points);
        invalidRange.TrackArray(Normals);
        invalidRange.TrackArray(Tangents);
        invalidRange.TrackArray(Colors);

        for (int i = 0; i < UV_COUNT; i++)
        {
            invalidRange.TrackArray(GetUVarray(i));
        }

        // Each channel starts at two components.
        UV0_Dimensions.Value = 2;
        UV1_Dimensions.Value = 2;
        UV2_Dimensions.Value = 2;
        UV3_Dimensions.Value = 2;
        UV4_Dimensions.Value = 2;
        UV5_Dimensions.Value = 2;
        UV6_Dimensions.Value = 2;
        UV7_Dimensions.Value = 2;

        UV8_Dimensions.Value = 2; // Default is 2 for UV8.
    }


    /// <summary>
    /// Range taken by the last prepare and consumed by UpdateMeshData.
    /// </summary>
    private BufferUpdateRange vertexUpdateRange;

    private SyncArrayBuffer<float3> _points;
    private SyncArrayBuffer<float3> _normals;
    private SyncArrayBuffer<float4> _tangents;

    private ColorProfile _colorsProfile;
    private SyncArrayBuffer<color> _colors;

    private SyncArrayBuffer<float4> _uv0s;
    private SyncArrayBuffer<float4> _uv1s;
    private SyncArrayBuffer<float4> _uv2s;
    private SyncArrayBuffer<float4> _uv3s;
    private SyncArrayBuffer<float4> _uv4s;
    private SyncArrayBuffer<float4> _uv5s;
    private SyncArrayBuffer<float4> _uv6s;
    private SyncArrayBuffer<float4> _uv7s;

    /// <summary>
    /// Returns by reference so the caller can store the snapshot straight into the matching field.
    /// </summary>
    private ref SyncArrayBuffer<float4> GetUVarrayBuffer(int index)
    {
        switch (index)
        {
            case 0: return ref _uv0s;
            case 1: return ref _uv1s;
            case 2: return ref _uv2s;
            case 3: return ref _uv3s;
            case 4: return ref _uv4s;
            case 5: return ref _uv5s;
            case 6: return ref _uv6s;
            case 7: return ref _uv7s;
            default: throw new ArgumentOutOfRangeException(nameof(index));
        }
    }

    private RangeModificationTracker invalidRange = new RangeModificationTracker();

    private List<RawSubmesh> _submeshes = new List<RawSubmesh>();

    /// <summary>
    /// Per channel: 0 for an empty array, otherwise 2..4.
    /// </summary>
    private int[] _uvDimensions = new int[UV_COUNT];

    protected override void PrepareAssetUpdateData()
    {
        // The range is measured against the positions, because Points alone sets the vertex count.
        vertexUpdateRange = invalidRange.GetUpdateRangeAndReset(Points.Count);

        // When nothing changed, the earlier snapshots are kept and UpdateMeshData skips all vertex
        // work.
        if (vertexUpdateRange.needsUpdate)
        {
            _points = Points.GetBuffer();
            _normals = Normals.GetBuffer();
            _tangents = Tangents.GetBuffer();

            _colorsProfile = ColorsProfile.Value;
            _colors = Colors.GetBuffer();

            for (int i = 0; i < UV_COUNT; i++)
            {
                ref var uv = ref GetUVarrayBuffer(i);

                uv = GetUVarray(i).GetBuffer();

                // An empty UV array gets dimension 0, so the mesh carries no such channel.
                // Otherwise the value is clamped to 2..4, e.g. 7 becomes 4 and 1 becomes 2.
                if (uv.count == 0)
                    _uvDimensions[i] = 0;
                else
                    _uvDimensions[i] = MathX.Clamp(GetUVDimension(i), 2, 4);
            }
        }

        // Rebuilt every time so that entry i matches Submeshes[i] and mesh submesh i.
        _submeshes.Clear();

        foreach (var submesh in Submeshes)
        {
            // Each submesh must compute its index range here, before UpdateMeshData reads it.
            submesh.PrepareUpdate();

            _submeshes.Add(submesh);
        }
    }

    protected override void ClearMeshData()
    {
        invalidRange.InvalidateWhole();
    }

    protected override void UpdateMeshData(MeshX meshx)
    {
        if (vertexUpdateRange.needsUpdate)
        {
            // An attribute is enabled by a non-empty array even when that array is shorter than
            // Points; the missing entries get padded.
            meshx.HasNormals = _normals.count > 0;
            meshx.HasTangents = _tangents.count > 0;
            meshx.HasColors = _colors.count > 0;
            meshx.Profile = _colorsProfile;
            for (int i = 0; i < UV_COUNT; i++)
            {
                meshx.SetUV_Dimension(i, _uvDimensions[i]);
            }

            meshx.SetVertexCount(_points.count);
            // Only the changed range is copied. For example, index 10 with count 5 copies
            // positions 10..14.
            SliceToRange(_points.Span, vertexUpdateRange)
                .CopyTo(SliceToRange<float3>(meshx.AccessRawPositions(), vertexUpdateRange));

            if (meshx.HasNormals)
            {
                // Example: 100 points, 60 normals and a full range copy normals 0..59 and zero
                // 60..99.
                CopyIncompleteArray(vertexUpdateRange, _normals.Span, meshx.AccessRawNormals(), float3.Zero);
            }

            if (meshx.HasTangents)
            {
                CopyIncompleteArray(vertexUpdateRange, _tangents.Span, meshx.AccessRawTangents(), float4.Zero);
            }

            if (meshx.HasColors)
            {
                CopyIncompleteArray(vertexUpdateRange, _colors.Span, meshx.AccessRawColors(), color.Clear);
            }

            for (int i = 0; i < UV_COUNT; i++)
            {
                var uvSourceArray = GetUVarrayBuffer(i).Span;

                // UV entries beyond the vertex count are cut off before slicing to the range.
                if (uvSourceArray.Length > meshx.VertexCount)
                {
                    uvSourceArray = uvSourceArray.Slice(0, meshx.VertexCount);
                }

                uvSourceArray = SliceToRange(uvSourceArray, vertexUpdateRange);

                int uvDimension = _uvDimensions[i];

                // Only dimensions 2, 3 and 4 are written, which covers every clamped
                // dimension.
                switch (uvDimension)
                {
                    case 2:
                        var uvTarget2 = SliceToRange<float2>(meshx.AccessRawUVs(i), vertexUpdateRange);

                        for (int v = 0; v < uvSourceArray.Length; v++)
                        {
                            // A two-component channel takes xy of each float4. Target entries past
                            // the source are zeroed.
                            uvTarget2[v] = uvSourceArray[v].xy;
                        }
                        for (int v = uvSourceArray.Length; v < uvTarget2.Length; v++)
                        {
                            uvTarget2[v] = default(float2);
                        }
                        break;
                    case 3:
                        var uvTarget3 = SliceToRange<float3>(meshx.AccessRawUV3s(i), vertexUpdateRange);

                        for (int v = 0; v < uvSourceArray.Length; v++)
                        {
                            // A three-component channel takes xyz, with zero padding as above.
                            uvTarget3[v] = uvSourceArray[v].xyz;
                        }
                        for (int v = uvSourceArray.Length; v < uvTarget3.Length; v++)
                        {
                            uvTarget3[v] = default(float3);
                        }
                        break;
                    case 4:
                        var uvTarget4 = SliceToRange<float4>(meshx.AccessRawUV4s(i), vertexUpdateRange);

                        // Four-component channels copy whole float4s.
                        CopyIncompleteArray(uvSourceArray, uvTarget4, default(float4));
                        break;
                }
            }
        }

        bool needsSyncRead = false;

        for (int i = 0; i < _submeshes.Count; i++)
        {
            var submesh = _submeshes[i];
            var topology = submesh._topology.Value;

            // This is a local copy, so SetFullRange widens only this update and never the
            // submesh's stored range.
            var updateRange = submesh.updateRange;
            var rawData = submesh._indicies;

            void SetFullRange()
            {
                updateRange = new BufferUpdateRange(true, 0, rawData.count);
            }

            // Need to add submesh
            if (meshx.SubmeshCount <= i)
            {
                // A freshly added submesh has no indices yet, so all of them are written whatever
                // range was tracked.
                meshx.AddSubmesh(topology);
                SetFullRange();
            }
            // Need to replace the submesh
            else if (meshx.GetSubmesh(i).Topology != topology)
            {
                // Topology cannot change in place, so the submesh is removed and re-inserted at
                // the same position.
                meshx.RemoveSubmesh(i);
                meshx.InsertSubmesh(i, topology);
                SetFullRange();
            }

            if (updateRange.needsUpdate)
            {
                // Any index write sets the SyncRead upload flag at the end.
                needsSyncRead = true;

                switch (topology)
                {
                    case SubmeshTopology.Points:
                        var points = meshx.TryGetSubmesh<PointSubmesh>(i);

                        // A point submesh holds one entry per index.
                        points.SetCount(rawData.count);

                        SliceToRange(rawData.Span, updateRange)
                            .CopyTo(SliceToRange(points.RawIndicies.AsSpan(), updateRange));
                        break;

                    case SubmeshTopology.Triangles:
                        var triangles = meshx.TryGetSubmesh<TriangleSubmesh>(i);
                        // The count rounds up. For example, 10 indices give 4 triangles, and only
                        // the first 10 index slots are written.
                        int triangleCount = rawData.count / 3;

                        if (rawData.count % 3 > 0)
                        {
                            triangleCount++;
                        }

                        triangles.SetCount(triangleCount);

                        SliceToRange(rawData.Span, updateRange)
                            .CopyTo(SliceToRange(triangles.RawIndicies.AsSpan(0, rawData.Span.Length), updateRange));
                        break;
                }
            }
        }

        // Mesh submeshes beyond Submeshes.Count are removed from the end.
        while (meshx.SubmeshCount > _submeshes.Count)
        {
            meshx.RemoveSubmesh(meshx.SubmeshCount - 1);
        }

        uploadHint[MeshUploadHint.Flag.SyncRead] = needsSyncRead;
    }

    /// <summary>
    /// A start past the end gives an empty span; otherwise the result is clipped at the span's end.
    /// For example, length 8, index 5 and count 10 give 3 elements.
    /// </summary>
    private static Span<T> SliceToRange<T>(Span<T> span, BufferUpdateRange updateRange)
    {
        if (updateRange.index >= span.Length)
        {
            return Span<T>.Empty;
        }

        span = span.Slice(updateRange.index);
        span = span.Slice(0, MathX.Min(span.Length, updateRange.count));
        return span;
    }

    private static void CopyIncompleteArray<T>(BufferUpdateRange updateRange, Span<T> source, Span<T> target, T missingValue)
    {
        source = SliceToRange(source, updateRange);
        target = SliceToRange(target, updateRange);

        CopyIncompleteArray(source, target, missingValue);
    }

    /// <summary>
    /// Copies the overlap and fills the rest of the target with missingValue. For example, source 3
    /// and target 5 copy 3 entries and fill 2; a longer source is truncated instead.
    /// </summary>
    private static void CopyIncompleteArray<T>(Span<T> source, Span<T> target, T missingValue)
    {
        if (source.Length > target.Length)
        {
            source = source.Slice(0, target.Length);
        }

        source.CopyTo(target.Slice(0, source.Length));
        target.Slice(source.Length).Fill(missingValue);
    }

    public class RawSubmesh : SyncObject
    {
        public readonly Sync<SubmeshTopology> Topology;
        public readonly SyncArray<int> Indicies;

        /// <summary>
        /// Set by PrepareUpdate and read by RawMesh.UpdateMeshData.
        /// </summary>
        internal BufferUpdateRange updateRange;

        /// <summary>
        /// Topology of the last snapshot. It is null before the first prepare, so that first
        /// prepare always counts as a change.
        /// </summary>
        internal SubmeshTopology? _topology;
        internal SyncArrayBuffer<int> _indicies;

        private RangeModificationTracker invalidRange = new RangeModificationTracker();

        protected override void OnAwake()
        {
            base.OnAwake();

            Topology.Value = SubmeshTopology.Triangles;
            invalidRange.TrackArray(Indicies);
        }

        internal void PrepareUpdate()
        {
            updateRange = invalidRange.GetUpdateRangeAndReset(Indicies.Count);

            if (_topology != Topology.Value)
            {
                // A topology change forces every index to be written again.
                updateRange = new BufferUpdateRange(true, 0, Indicies.Count);
            }

            // Without a change, the earlier topology and index snapshot are kept.
            if (!updateRange.needsUpdate)
            {
                // No updates
                return;
            }

            _topology = Topology.Value;
            _indicies = Indicies.GetBuffer();
        }
    }
}
