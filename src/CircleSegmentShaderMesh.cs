/*
 * Draws a ring segment, the band between two radii across an arc, as one square quad. The quad's
 * vertices carry the segment's angles, radii, border and colors, and the shader cuts the shape out
 * of that data. PrepareAssetUpdateData copies the synced fields into private fields, and
 * UpdateMeshData hands those copies to a single Generator and calls its Update. The Generator adds
 * its four vertices and two triangles once, so later updates only rewrite vertex data.
 * ClearMeshData drops the Generator, so the next update builds the quad again and uploads its
 * triangles.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine
{
    [Category("Assets/Procedural Meshes")]
    public class CircleSegmentShaderMesh : ProceduralMesh
    {
        /// <summary>
        /// Holds one segment's parameters, with angles in degrees and sizes in mesh units, and owns
        /// four vertices and two triangles of a MeshX. Callers set the fields first and then call
        /// Update, which writes all of them into the vertices in one pass; LegacyCircleSegmentMesh
        /// keeps many of these in one mesh.
        /// </summary>
        public class Generator : MeshXShape
        {
            public float AngleStart;
            public float ArcAngle;
            public float RadiusStart;
            public float Thickness;
            /// <summary>
            /// Update multiplies the radii, the border size and the corner radius by this, but
            /// never the angles, because scaling does not change an angle; CircleSegmentShaderMesh
            /// never assigns it, so there it stays 1.
            /// </summary>
            public float Scale = 1f;
            public colorX FillColor;
            public colorX BorderColor;
            public float BorderSize;

            public float RoundedCornerRadius;
            /// <summary>
            /// Setting it keeps RadiusStart and rewrites Thickness, which turns negative if the
            /// value is below RadiusStart.
            /// </summary>
            public float RadiusEnd
            {
                get
                {
                    return RadiusStart + Thickness;
                }
                set
                {
                    Thickness = value - RadiusStart;
                }
            }

            public float AngleEnd
            {
                get
                {
                    return AngleStart + ArcAngle;
                }
                set
                {
                    // Keeps ArcAngle non-negative: with AngleStart 30, setting AngleEnd to 10
                    // gives ArcAngle 20 and moves AngleStart to 10, so AngleEnd then reads back as
                    // 30.
                    ArcAngle = MathX.Abs(AngleStart - value);
                    if (value < AngleStart)
                        AngleStart = value;
                }
            }

            public Generator(MeshX mesh) : base(mesh)
            {
                // The topology is built only here; Update moves these same four vertices and never
                // touches the triangles.
                mesh.AddVertices(4, AllVertices);
                MeshX_Extensions.QuadTriangles quadTriangles = mesh.AddQuadAsTriangles(AllVertices[0], AllVertices[1], AllVertices[2], AllVertices[3]);
                AllTriangles.Add(quadTriangles.first);
                AllTriangles.Add(quadTriangles.second);
            }

            /// <summary>
            /// The point at the angle (degrees) on the circle of the radius, in the XY plane.
            /// </summary>
            public static float3 ComputePoint(float angle, float radius)
            {
                // Angle 0 points along +X and positive angles turn toward +Y; for example, angle
                // 90 and radius 2 give about (0, 2, 0).
                float radians = angle * MathX.Deg2Rad;
                return new float3(MathX.Cos(radians), MathX.Sin(radians), 0f) * radius;
            }

            /// <summary>
            /// Spans the quad over the whole circle of the outer radius (facing -Z); the shader
            /// cuts the segment out of it from the vertex data: UV0 the point in the plane, UV1
            /// the start angle, arc (degrees), start radius and thickness, UV2 the border size
            /// and corner radius, UV3 the border color and the vertex color the fill color.
            /// </summary>
            public override void Update()
            {
                MeshX mesh = AllVertices[0].Mesh;
                // Each vertex writes a float4 into channels 1 to 3 below, so a channel is widened
                // to four components only when it is not already.
                for (int channel = 1; channel <= 3; channel++)
                {
                    if (mesh.GetUV_Dimension(channel) != 4)
                    {
                        mesh.SetUV_Dimension(channel, 4);
                    }
                }
                // With RadiusStart 0.8, Thickness 0.2 and Scale 1, outer is 1, so the quad spans
                // -1 to 1 on X and Y and contains the whole ring for any angle.
                float outer = RadiusEnd * Scale;
                // Both colors are converted to the mesh's color profile; the fill color becomes
                // the vertex color and the border color goes raw into UV3 as RGBA.
                color fill = FillColor.ToProfile(mesh.Profile).baseColor;
                float4 border = BorderColor.ToProfile(mesh.Profile).baseColor.rgba;
                for (int i = 0; i < 4; i++)
                {
                    Vertex vertex = AllVertices[i];
                    // Gives vertex 0 (-o,-o), vertex 1 (-o,o), vertex 2 (o,o) and vertex 3 (o,-o),
                    // the order the constructor's quad triangles were built from.
                    float2 corner = new float2(i >= 2 ? outer : -outer, i == 1 || i == 2 ? outer : -outer);
                    vertex.Position = new float3(corner.x, corner.y, 0f);
                    vertex.Normal = float3.Backward;
                    // UV0 equals the corner position, in the same scaled units as the radii in UV1
                    // and the sizes in UV2.
                    vertex.UV0 = corner;
                    vertex.SetUV(1, new float4(AngleStart, ArcAngle, RadiusStart * Scale, Thickness * Scale));
                    vertex.SetUV(2, new float4(BorderSize * Scale, RoundedCornerRadius * Scale, 0f, 0f));
                    vertex.SetUV(3, border);
                    vertex.SetColor(ref fill);
                }
            }
        }

        [Range(0f, 2f, "0.00")]
        public readonly Sync<float> RadiusStart;

        [Range(0.01f, 1f, "0.00")]
        public readonly Sync<float> Thickness;

        [Range(-180f, 180f, "0.00")]
        public readonly Sync<float> AngleStart;

        [Range(0f, 360f, "0.00")]
        public readonly Sync<float> ArcLength;

        public readonly Sync<colorX> FillColor;

        public readonly Sync<colorX> BorderColor;

        [Range(0f, 0.1f, "0.00")]
        public readonly Sync<float> BorderSize;

        [Range(0f, 0.5f, "0.00")]
        public readonly Sync<float> RoundedCornerRadius;

        /// <summary>
        /// Created on the first UpdateMeshData after a clear and then reused; a null value means
        /// the next update has to add the quad and upload its triangles.
        /// </summary>
        Generator generator;

        protected override void OnAwake()
        {
            base.OnAwake();
            // AngleStart and RoundedCornerRadius keep their zero defaults, so a new mesh draws 0°
            // to 45° between radii 0.8 and 1.0, with sharp corners.
            RadiusStart.Value = 0.8f;
            Thickness.Value = 0.2f;
            ArcLength.Value = 45f;
            FillColor.Value = colorX.White;
            BorderColor.Value = colorX.Black;
            BorderSize.Value = 0.01f;
        }

        private float _radiusStart;
        private float _thickness;
        private float _angleStart;
        private float _arcLength;
        private colorX _fillColor;
        private colorX _borderColor;
        private float _borderSize;
        private float _roundedCornerRadius;

        /// <summary>
        /// Snapshots the synced values; UpdateMeshData reads only these copies and never the Sync
        /// fields.
        /// </summary>
        protected override void PrepareAssetUpdateData()
        {
            _radiusStart = RadiusStart;
            _thickness = Thickness;
            _angleStart = AngleStart;
            _arcLength = ArcLength;
            _fillColor = FillColor;
            _borderColor = BorderColor;
            _borderSize = BorderSize;
            _roundedCornerRadius = RoundedCornerRadius;
        }

        protected override void ClearMeshData()
        {
            // The next UpdateMeshData then builds a new Generator on the mesh it receives, which
            // also makes the triangles upload again.
            generator = null;
        }

        protected override void UpdateMeshData(MeshX meshx)
        {
            // Triangle data only needs uploading when the generator is newly created
            uploadHint[MeshUploadHint.Flag.NoTriangleData] = generator != null;

            if (generator == null)
                generator = new Generator(meshx);

            generator.RadiusStart = _radiusStart;
            generator.Thickness = _thickness;
            generator.AngleStart = _angleStart;
            // The component's ArcLength feeds the generator's ArcAngle directly; Scale is left at
            // its default of 1.
            generator.ArcAngle = _arcLength;
            generator.FillColor = _fillColor;
            generator.BorderColor = _borderColor;
            generator.BorderSize = _borderSize;
            generator.RoundedCornerRadius = _roundedCornerRadius;

            // Runs last because Update reads every field above in one pass.
            generator.Update();
        }
    }
}
