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
        // Fewer than 3 sides cannot form a tube, so smaller values are raised to 3.
        sides = MathX.Max(Sides.Value, 3);

        // Builders are only ever added here and are dropped only on a clear, so the list can be
        // longer than the current segment count.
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
        segmentBuilders.Clear();
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        // Saves older than version 1 get the normals flipped so their meshes keep the same facing.
        if (control.GetTypeVersion(GetType()) < 1)
        {
            control.OnLoaded(this, () =>
            {
                FlipNormalDirection.Value = true;
            });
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
