/*
 * Builds one mesh from a list of segments, each drawn as a closed tube between two points with its
 * own radius. PrepareAssetUpdateData copies every segment's settings into a parallel list of
 * SegmentData and grows that list as needed. UpdateMeshData then updates each entry's TubeBuilder,
 * creating or removing builders as the segment count and the side count change. When
 * FlipNormalDirection is on, each tube's normals and winding are reversed after it is built.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class MultiSegmentMesh : ProceduralMesh
{
    public override int Version => 1;

    public class SegmentInfo : SyncObject
    {
        public readonly Sync<float> Radius;
        public readonly Sync<float3> PointA;
        public readonly Sync<float3> PointB;
    }

    [DefaultValue(3)]
    public readonly Sync<int> Sides;
    public readonly Sync<bool> FlipNormalDirection;

    public readonly SyncList<SegmentInfo> Segments;

    private int segmentCount;
    private int sides;
    private int lastSides;
    private List<SegmentData> segmentBuilders = new List<SegmentData>();

    protected override void PrepareAssetUpdateData()
    {
        segmentCount = Segments.Count;
        // Fewer than 3 sides is raised to 3.
        sides = MathX.Max(Sides.Value, 3);

        while (segmentBuilders.Count < segmentCount)
        {
            segmentBuilders.Add(new SegmentData());
        }

        for (int i = 0; i < segmentCount; i++)
        {
            SegmentInfo info = Segments[i];
            SegmentData data = segmentBuilders[i];
            data.radius = info.Radius;
            data.pos0 = info.PointA;
            data.pos1 = info.PointB;
        }
    }

    protected override void ClearMeshData()
    {
        // Builders are forgotten without being removed; the next prepare recreates the entries.
        segmentBuilders.Clear();
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        // Data saved before type version 1 gets flipped normals once loading finishes.
        if (control.GetTypeVersion(GetType()) < 1)
        {
            control.OnLoaded(this, () =>
            {
                FlipNormalDirection.Value = true;
            });
        }
    }

    /// <summary>
    /// A capped tube of Sides points from each segment's point A to its point B; FlipNormalDirection
    /// turns them inside out. The tubes are made anew when Sides changes.
    /// </summary>
    protected override void UpdateMeshData(MeshX meshx)
    {
        // A change in the side count removes and remakes every tube.
        bool rebuild = sides != lastSides;
        lastSides = sides;
        for (int i = 0; i < segmentBuilders.Count; i++)
        {
            SegmentData data = segmentBuilders[i];
            // Builders past the current segment count are removed, and their entries are trimmed
            // after the loop.
            if (data.builder != null && (rebuild || i >= segmentCount))
            {
                data.builder.Remove();
                data.builder = null;
            }
            if (i >= segmentCount)
            {
                continue;
            }
            if (data.builder == null)
            {
                data.builder = new TubeBuilder(meshx, sides, SegmentedBuilder.Ends.Closed, SegmentedBuilder.Shading.Smooth, suppressAborted: false);
                data.builder.AutoOrientSegments = true;
                data.point0 = data.builder.AddSegment();
                data.point1 = data.builder.AddSegment();
                // Setting rebuild here also tears down and remakes the tube of every later segment
                // in this same pass, and it marks the geometry for upload.
                rebuild = true;
            }
            data.point0.Position = data.pos0;
            data.point1.Position = data.pos1;
            data.point0.Radius = data.point1.Radius = data.radius;
            data.builder.Update();
            if (FlipNormalDirection.Value)
            {
                TurnInsideOut(meshx, data.builder);
            }
        }
        // Drops entries past segmentCount: with 5 entries and 3 segments, entries 3 and 4 are
        // removed.
        segmentBuilders.RemoveRange(segmentCount, segmentBuilders.Count - segmentCount);
        uploadHint[Renderite.Shared.MeshUploadHint.Flag.Geometry] = rebuild;
    }

    private static void TurnInsideOut(MeshX meshx, TubeBuilder builder)
    {
        for (int v = builder.VertexStart; v < builder.VertexStart + builder.VertexCount; v++)
        {
            meshx.RawNormals[v] = -meshx.RawNormals[v];
        }
        // Swapping the second and third index of each triangle reverses its winding, so (4,5,6)
        // becomes (4,6,5).
        int[] indicies = builder.Submesh.RawIndicies;
        for (int t = builder.TriangleStart; t < builder.TriangleStart + builder.TriangleCount; t++)
        {
            (indicies[t * 3 + 1], indicies[t * 3 + 2]) = (indicies[t * 3 + 2], indicies[t * 3 + 1]);
        }
    }

    private class SegmentData
    {
        public TubeBuilder builder;
        public TubeSegment point0;
        public TubeSegment point1;
        public float radius;
        public float3 pos0;
        public float3 pos1;
    }
}
