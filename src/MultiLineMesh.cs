/*
 * Draws any number of independent lines into one mesh, and each Line owns its own profile builder
 * and its own snapshot of settings and point arrays. PrepareAssetUpdateData has every line capture
 * its state and lists the lines for upload. UpdateMeshData first removes the builders of lines
 * deleted since the last update, then lets each listed line write its geometry using a shared
 * clearMesh flag. The list's ElementsRemoving handler collects removed lines, because by the time
 * of the update they are no longer in Lines. Each Line tracks which of its point indices changed.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public partial class MultiLineMesh : ProceduralMesh
{
    public override int Version => 1;

    /// <summary>
    /// Never returns null: reading it while the list is empty adds a line first.
    /// </summary>
    public Line FirstLine
    {
        get
        {
            if (Lines.Count == 0)
            {
                Lines.Add();
            }

            return Lines[0];
        }
    }
    public readonly SyncList<Line> Lines;

    protected override void OnAwake()
    {
        base.OnAwake();
        Lines.ElementsRemoving += Lines_ElementsRemoving;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        // Data saved before type version 1 switches every line to the gamma profile once loading
        // finishes.
        if (control.GetTypeVersion(GetType()) < 1)
        {
            control.OnLoaded(this, () =>
            {
                foreach (Line line in Lines)
                {
                    line.Profile.Value = ColorProfile.Gamma;
                }
            });
        }
    }

    private List<Line> _toRemove;
    private List<Line> _toUpload;

    /// <summary>
    /// Captures the lines before they leave the list. The pooled list is borrowed only on the first
    /// removal and is shared by all removals until the next update.
    /// </summary>
    private void Lines_ElementsRemoving(SyncElementList<Line> list, int startIndex, int count)
    {
        if (_toRemove == null)
            _toRemove = Pool.BorrowList<Line>();

        for (int i = 0; i < count; i++)
        {
            _toRemove.Add(list[startIndex + i]);
        }
    }

    protected override void PrepareAssetUpdateData()
    {
        _toUpload = Pool.BorrowList<Line>();
        foreach (Line line in Lines)
        {
            _toUpload.Add(line);
            line.PrepareForUpload();
        }
    }

    /// <summary>
    /// Builders are only forgotten, not removed, so each line starts a fresh builder on its next
    /// upload.
    /// </summary>
    protected override void ClearMeshData()
    {
        foreach (Line line in Lines)
        {
            line.ClearBuilder();
        }
    }

    protected override void UpdateMeshData(MeshX meshx)
    {
        meshx.TrackRemovals = true;

        bool clearMesh = false;

        // Any removal sets clearMesh before the uploads run.
        if (_toRemove != null)
        {
            clearMesh = true;

            foreach (Line line in _toRemove)
            {
                line.Remove();
            }
        }

        foreach (var line in _toUpload)
        {
            line.RunUpload(meshx, ref clearMesh);
        }

        // Both pooled lists are handed back on each update that reaches this point.
        Pool.Return(ref _toUpload);

        if (_toRemove != null)
            Pool.Return(ref _toRemove);
    }

    public partial class Line : SyncObject
    {
        public readonly Sync<float> Scale;
        public readonly Sync<color> Color;
        public readonly Sync<int> Points;
        public readonly Sync<SegmentedBuilder.Topology> Topology;
        public readonly Sync<SegmentedBuilder.Shading> Shading;
        public readonly Sync<SegmentedBuilder.Ends> Ends;
        public readonly Sync<bool> DualSided;

        public readonly Sync<bool> AbsolutePointOffets;

        public readonly Sync<float2> UVScale;
        public readonly Sync<bool> ScaleUVByCircumference;
        public readonly Sync<bool> PreciseUV;

        public readonly SyncArray<float3> Positions;
        public readonly SyncArray<float> Scales;
        public readonly SyncArray<floatQ> Orientations;
        public readonly SyncArray<color> Colors;
        public readonly Sync<ColorProfile> Profile;
        public readonly SyncArray<float3> PointOffsets;

        private ProfileSegmentedBuilder _profileBuilder;

        /// <summary>
        /// Start and length of the changed point range, captured by PrepareForUpload.
        /// </summary>
        private int _uploadStartIndex;
        private int _uploadCount;
        private bool _uploadPointOffsets;

        private int _pointCount;
        private float _scale;
        private color _color;
        private SegmentedBuilder.Topology _topology;
        private SegmentedBuilder.Shading _shading;
        private SegmentedBuilder.Ends _ends;
        private bool _dualSided;
        private int _points;
        private bool _absolutePointOffsets;
        private SyncArrayBuffer<float3> _positions;
        private SyncArrayBuffer<float> _scales;
        private SyncArrayBuffer<floatQ> _orientations;
        private SyncArrayBuffer<color> _colors;
        private SyncArrayBuffer<float3> _pointOffsets;
        private ColorProfile _profile;

        protected override void OnAwake()
        {
            Scale.Value = 0.1f;
            Color.Value = color.White;
            Points.Value = 6;
            Topology.Value = SegmentedBuilder.Topology.Curve;
            Ends.Value = SegmentedBuilder.Ends.Round;
            Shading.Value = SegmentedBuilder.Shading.Smooth;
            UVScale.Value = Elements.Core.float2.One;
            ScaleUVByCircumference.Value = true;
            PreciseUV.Value = false;
            Profile.Value = ColorProfile.Linear;

            // Point arrays are tracked by index range, while the scalar settings and PointOffsets
            // invalidate the whole line.
            invalidRange.TrackArray<float3>(Positions);
            invalidRange.TrackArray<float>(Scales);
            invalidRange.TrackArray<floatQ>(Orientations);
            invalidRange.TrackArray<color>(Colors);

            invalidRange.AddWholeInvalidator(Scale);
            invalidRange.AddWholeInvalidator(Color);
            invalidRange.AddWholeInvalidator(PointOffsets);
            invalidRange.AddWholeInvalidator(AbsolutePointOffets);
            invalidRange.AddWholeInvalidator(UVScale);
            invalidRange.AddWholeInvalidator(ScaleUVByCircumference);
            invalidRange.AddWholeInvalidator(PreciseUV);


            // PointOffsets and AbsolutePointOffets also flag the offsets for upload.
            PointOffsets.Changed += (source) => InvalidatePointOffsets();
            AbsolutePointOffets.Changed += (source) => InvalidatePointOffsets();
        }

        private void InvalidatePointOffsets()
        {
            _pointOffsetsInvalid = true;
        }

        internal void PrepareForUpload()
        {
            _pointCount = Positions.Count;

            _uploadStartIndex = invalidRange.MinInvalidIndex;
            // The count is clipped to the points left after the start: with 10 points, a first
            // changed index of 7 and 5 changed entries, the count is 3.
            _uploadCount = MathX.Min(_pointCount - _uploadStartIndex, invalidRange.InvalidCount);
            _uploadPointOffsets = _pointOffsetsInvalid;

            // Tracking is reset right after it is read, so any later change counts toward the next
            // upload.
            invalidRange.Reset();
            _pointOffsetsInvalid = false;

            _positions = GetBuffer(Positions);
            _scales = GetBuffer(Scales);
            _orientations = GetBuffer(Orientations);
            _colors = GetBuffer(Colors);
            _pointOffsets = GetBuffer(PointOffsets);
            _profile = Profile.Value;

            _scale = Scale;
            _color = Color;

            _topology = Topology;
            _shading = Shading;
            _ends = Ends;
            _dualSided = DualSided;
            // The point count never drops below 3 for curves or below 2 for other topologies;
            // Points set to 1 with Curve becomes 3.
            _points = MathX.Max(_topology == SegmentedBuilder.Topology.Curve ? 3 : 2, Points.Value);
            _absolutePointOffsets = AbsolutePointOffets;
        }

        public Line() { }

        internal void Remove()
        {
            // Unlike ClearBuilder, this takes the builder's geometry out before dropping the
            // builder.
            _profileBuilder?.Remove();
            _profileBuilder = null;
        }

        internal void ClearBuilder()
        {
            _profileBuilder = null;
        }


        /// <summary>
        /// An empty array gives a default buffer instead of calling GetBuffer.
        /// </summary>
        private static SyncArrayBuffer<T> GetBuffer<T>(SyncArray<T> array) where T : IEquatable<T>
        {
            if (array.Count == 0)
                return default;
            return array.GetBuffer();
        }

        private System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
        private RangeModificationTracker invalidRange = new RangeModificationTracker();
        /// <summary>
        /// Starts as true so that the first upload includes the point offsets.
        /// </summary>
        private bool _pointOffsetsInvalid = true;
    }
}
