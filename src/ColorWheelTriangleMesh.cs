/*
 * Builds a procedural color-picker mesh made of three parts: a ring whose vertices step through
 * the hues, a triangle whose corners are the current hue, white and black, and a small cursor ring
 * placed inside the triangle. CursorPosition holds barycentric weights over those three corners
 * rather than a spatial point. BeginSelection classifies an input point and hands it to
 * UpdateSelection, which writes Hue or CursorPosition. ComputeHSV and SetHSV convert between those
 * weights and an HSV color. For each rebuild, PrepareAssetUpdateData copies the synced values into
 * private fields, which UpdateMeshData then reads.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine
{
    [Category(new string[] { "Assets/Procedural Meshes" })]
    public partial class ColorWheelTriangleMesh : ProceduralMesh
    {
        // Returned by BeginSelection; Invalid means the point hit neither the ring nor the
        // triangle, and UpdateSelection does nothing for it.
        public enum SelectionMode
        {
            Invalid,
            Hue,
            ValueSaturation
        }

        public readonly Sync<float> Hue;
        public readonly Sync<float> OuterRadius;
        public readonly Sync<float> InnerRadius;
        public readonly Sync<int> RingSegments;

        // Weights in corner order hue, white, black; the default (1,0,0) sits on the hue corner.
        public readonly Sync<float3> CursorPosition;
        public readonly Sync<int> CursorSegments;
        public readonly Sync<colorX> CursorColor;
        public readonly Sync<float> CursorOuterRadius;
        public readonly Sync<float> CursorInnerRadius;
        public readonly Sync<float> CursorZOffset;

        private Ring _ring;
        private Ring _cursorRing;
        private Triangle _triangle;
        private Vertex _vHue;
        private Vertex _vWhite;
        private Vertex _vBlack;

        // Snapshot filled by PrepareAssetUpdateData and read only by UpdateMeshData, so one build
        // uses one consistent set of values.
        private float _hue;
        private float _inner;
        private float _outer;
        private int _segments;

        private float3 _cursorCoord;
        private int _cursorSegments;
        private float _cursorInner;
        private float _cursorOuter;
        private colorX _cursorColor;
        private float _cursorZoff;

        protected override void OnAwake()
        {
            RingSegments.Value = 64;
            OuterRadius.Value = 0.5f;
            InnerRadius.Value = 0.4f;
            CursorSegments.Value = 16;
            CursorColor.Value = colorX.Black;
            CursorOuterRadius.Value = 0.05f;
            CursorInnerRadius.Value = 0.03f;
            CursorZOffset.Value = -0.01f;
            CursorPosition.Value = new float3(1, 0, 0);
        }

        // The triangle is inscribed in the inner circle, so a point inside InnerRadius can still
        // miss it; such a point has a negative barycentric weight and is Invalid. With the default
        // radii of 0.5 and 0.4, a distance of 0.45 selects hue and 0.6 is Invalid.
        public void BeginSelection(float2 localPoint, out SelectionMode mode)
        {
            float d = localPoint.Magnitude;
            if (d > OuterRadius.Value)
            {
                mode = SelectionMode.Invalid;
                return;
            }

            if (d > InnerRadius.Value)
            {
                mode = SelectionMode.Hue;
                UpdateSelection(localPoint, mode);
            }
            else
            {
                var barycentric = GetBarycentricCoord(localPoint);
                if (MathX.MinComponent(ref barycentric) < 0)
                {
                    mode = SelectionMode.Invalid;
                }
                else
                {
                    mode = SelectionMode.ValueSaturation;
                    UpdateSelection(localPoint, mode);
                }
            }
        }

        // The corners sit 120 degrees apart on the inner circle, starting at the hue angle, which
        // is the same placement UpdateMeshData draws, so the weights match the visible triangle.
        public float3 GetBarycentricCoord(float2 localPoint)
        {
            float changedAngle = Hue.Value * 2 * MathX.PI;
            var coord0 = TrianglePoint(changedAngle, InnerRadius.Value);
            var coord1 = TrianglePoint(changedAngle + 2 * MathX.PI / 3, InnerRadius.Value);
            var coord2 = TrianglePoint(changedAngle + 4 * MathX.PI / 3, InnerRadius.Value);

            return MathX.BarycentricCoord(ref localPoint, ref coord0, ref coord1, ref coord2);
        }

        /// <summary>
        /// Moves the selection to the point: around the ring it picks the hue at the point's
        /// angle; in the triangle it puts the cursor there, kept inside the triangle.
        /// </summary>
        public void UpdateSelection(float2 localPoint, SelectionMode mode)
        {
            if (mode == SelectionMode.Hue)
            {
                // Atan2 returns -π..π, so the ratio is -0.5..0.5 and Repeat wraps it into 0..1; a
                // point straight below the center gives -0.25, which becomes 0.75.
                Hue.Value = MathX.Repeat(MathX.Atan2(localPoint.y, localPoint.x) / (2 * MathX.PI), 1);
            }
            else if (mode == SelectionMode.ValueSaturation)
            {
                // Negative weights mean the point is outside the triangle, and clamping them to
                // zero then renormalizing puts the cursor on the boundary: (1.2, -0.4, 0.2)
                // becomes (1.2, 0, 0.2) / 1.4 ≈ (0.857, 0, 0.143). A zero sum falls back to the
                // hue corner.
                var weights = MathX.Max(GetBarycentricCoord(localPoint), float3.Zero);
                float sum = weights.x + weights.y + weights.z;
                CursorPosition.Value = sum > 0 ? weights / sum : new float3(1, 0, 0);
            }
        }

        // A corner of the triangle at the angle (radians), on the circle of the radius.
        private static float2 TrianglePoint(float angle, float radius)
        {
            return new float2(MathX.Cos(angle), MathX.Sin(angle)) * radius;
        }

        public ColorHSV ComputeHSV()
        {
            var coord = CursorPosition.Value;

            // The black weight lowers value: z=0 gives full value and z=1 gives black.
            var V = MathX.Clamp01(1 - coord.z);

            float S;
            if (V == 0)
            {
                S = 0;
            }
            else
            {
                // y/V is the white share of the non-black part, e.g. (0.5, 0.25, 0.25) gives
                // V=0.75 and S=1-0.333≈0.667. At V=0 the cursor is on the black corner, and S is
                // fixed at 0 rather than dividing by zero.
                S = 1 - MathX.Clamp01(coord.y / V);
            }
            return new ColorHSV(Hue.Value, S, V, 1);
        }

        public void SetColor(colorX c)
        {
            SetHSV(new ColorHSV(ref c));
        }

        public void SetHSV(ColorHSV hsv)
        {
            SetHSV(hsv.h, hsv.s, hsv.v);
        }

        // Inverse of ComputeHSV: a is the black weight, b the white weight, and the hue corner
        // takes the rest. For s=0.5 and v=0.8 this gives (0.4, 0.4, 0.2), which ComputeHSV maps
        // back to V=0.8 and S=0.5.
        public void SetHSV(float h, float s, float v)
        {
            Hue.Value = h;
            var a = 1 - v;
            var b = (1 - s) * v;
            CursorPosition.Value = new float3(1 - (a + b), b, a);
        }

        protected override void PrepareAssetUpdateData()
        {
            // Hue is wrapped into 0..1 for drawing, and both segment counts are held to at least
            // 3.
            _hue = MathX.Repeat(Hue.Value, 1);
            _inner = InnerRadius.Value;
            _outer = OuterRadius.Value;
            _segments = MathX.Max(RingSegments.Value, 3);

            _cursorCoord = CursorPosition.Value;
            _cursorSegments = MathX.Max(CursorSegments.Value, 3);
            _cursorInner = CursorInnerRadius.Value;
            _cursorOuter = CursorOuterRadius.Value;
            _cursorColor = CursorColor.Value;
            _cursorZoff = CursorZOffset.Value;
        }

        // Dropping these makes the next UpdateMeshData recreate the triangle and both rings, since
        // it tests them for null.
        protected override void ClearMeshData()
        {
            _triangle = default;
            _ring = null;
            _cursorRing = null;
        }

        protected override void UpdateMeshData(MeshX meshx)
        {
            bool topologyChanged = false;
            meshx.TrackRemovals = true;

            // The triangle is created once; the white and black corner colors are set only here,
            // and later passes just move the corners and recolor the hue corner.
            if (_triangle.Mesh == null)
            {
                _vHue = meshx.AddVertex();
                _vWhite = meshx.AddVertex();
                _vBlack = meshx.AddVertex();
                _triangle = meshx.AddTriangle(_vHue, _vWhite, _vBlack, 0);
                _vWhite.Color = color.White;
                _vBlack.Color = color.Black;
                topologyChanged = true;
            }

            // The ring is rebuilt only when it is missing or its segment count changed. Segment i
            // gets hue i/_segments, for example 0, 1/64 … 63/64 with 64 segments. Inner and outer
            // vertices share a color, so the color varies only around the circle.
            if (_ring == null || _ring.Segments != _segments)
            {
                _ring?.Remove();
                _ring = new Ring(meshx, _segments);
                for (int i = 0; i < _segments; i++)
                {
                    var c = new ColorHSV((float)i / _segments, 1, 1, 1);
                    var inner = _ring.InnerRingVertex(i);
                    color cLinear = (color)c;
                    inner.SetColor(ref cLinear);
                    cLinear = (color)c;
                    var outer = _ring.OuterRingVertex(i);
                    outer.SetColor(ref cLinear);
                }
                topologyChanged = true;
            }

            if (_cursorRing == null || _cursorRing.Segments != _cursorSegments)
            {
                _cursorRing?.Remove();
                _cursorRing = new Ring(meshx, _cursorSegments);
                topologyChanged = true;
            }

            // Radii and cursor color are applied every pass, so changing them needs no rebuild.
            _ring.OuterRadius = _outer;
            _ring.InnerRadius = _inner;

            _cursorRing.OuterRadius = _cursorOuter;
            _cursorRing.InnerRadius = _cursorInner;

            foreach (var vertex in _cursorRing.AllVertices)
            {
                color cursorLinear = _cursorColor.LinearColor;
                vertex.SetColor(ref cursorLinear);
            }

            // This is _vHue, the first vertex given to AddTriangle; it follows the hue at full
            // saturation and value.
            var vertex0 = _triangle.Vertex0;
            color cVertex0 = (color)new ColorHSV(_hue, 1, 1, 1);
            vertex0.SetColor(ref cVertex0);

            float changedAngle = _hue * 2 * MathX.PI;
            _vHue.Position = TrianglePoint(changedAngle, _inner);
            _vWhite.Position = TrianglePoint(changedAngle + 2 * MathX.PI / 3, _inner);
            _vBlack.Position = TrianglePoint(changedAngle + 4 * MathX.PI / 3, _inner);

            // The cursor weights are turned into a point on the corners just placed, and the point
            // is offset along z by CursorZOffset, which defaults to -0.01.
            _cursorRing.Position = new float3(MathX.BarycentricToCartesian(ref _cursorCoord, _vHue.Position.xy, _vWhite.Position.xy, _vBlack.Position.xy), _cursorZoff);

            _ring.Update();
            _cursorRing.Update();

            // The STREAM flag is set on passes that created or replaced geometry and cleared on
            // all other passes.
            uploadHint[MeshUploadHint.Flag.STREAM] = topologyChanged;
        }

        public static ColorWheelTriangleMesh __New()
        {
            return new ColorWheelTriangleMesh();
        }
    }
}
