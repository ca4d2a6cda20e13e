/*
 * Builds a bone marker mesh. PrepareAssetUpdateData keeps Length and Width non-negative and the
 * split within 0..1. UpdateMeshData then writes 24 unshared vertices, three per face, each face
 * carrying its own normal so it shades flat.
 */
using Elements.Assets;
using Elements.Core;

#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class RigBoneMesh : ProceduralMesh
{
    public readonly Sync<float> Length;
    public readonly Sync<float> Width;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> NormalizedSplitPosition;

    private float _length;
    private float _width;
    private float _baseRatio;

    protected override void OnAwake()
    {
        base.OnAwake();
        Length.Value = 1f;
        Width.Value = 0.1f;
        NormalizedSplitPosition.Value = 0.2f;
    }

    /// <summary>
    /// Corners of a unit square in order around it, so consecutive entries form each face's outer
    /// edge.
    /// </summary>
    private static readonly float2[] OFFSETS = new float2[]
    {
        new float2(-1f, -1f),
        new float2(1f, -1f),
        new float2(1f, 1f),
        new float2(-1f, 1f)
    };

    protected override void PrepareAssetUpdateData()
    {
        _length = Length.Value.Max(0f);
        _width = Width.Value.Max(0f);
        _baseRatio = NormalizedSplitPosition.Value.Clamp01();
    }

    protected override void ClearMeshData()
    {
    }

    /// <summary>
    /// The bone's double pyramid along +Z: from its base at the origin out to a Width wide square
    /// at the split position, then in to its tip at Length; eight flat faces facing outwards.
    /// </summary>
    protected override void UpdateMeshData(MeshX meshx)
    {
        // For example, Length 1 and split 0.2 put the square at z 0.2.
        float split = _length * _baseRatio;
        float3 tip = new float3(0f, 0f, _length);
        float3 middle = new float3(0f, 0f, split);
        // Whether the vertex count changed becomes the Geometry upload flag at the end.
        bool changed = meshx.EnsureVertexCount(24);
        meshx.HasNormals = true;
        TriangleSubmesh submesh = meshx;
        submesh.SetCount(8);
        for (int f = 0; f < 8; f++)
        {
            // f % 4 and (f + 1) % 4 pick adjacent corners, so face 3 uses corners 3 and 0. The
            // half-width scale makes the square's side equal Width.
            float2 a = OFFSETS[f % 4] * (_width * 0.5f), b = OFFSETS[(f + 1) % 4] * (_width * 0.5f);
            // Faces 0..3 meet at the origin and faces 4..7 at the tip.
            float3 end = f < 4 ? float3.Zero : tip;
            float3 p0 = end, p1 = new float3(a.x, a.y, split), p2 = new float3(b.x, b.y, split);
            float3 normal = MathX.Cross(p1 - p0, p2 - p0);
            int v = f * 3;
            // Three times the offset from the middle to the face's centroid points outwards. If
            // the cross-product normal points against it, p1 and p2 are swapped and the normal is
            // negated so the face looks outwards.
            bool flip = MathX.Dot(normal, p0 + p1 + p2 - middle * 3f) < 0f;
            meshx.RawPositions[v] = p0;
            meshx.RawPositions[v + 1] = flip ? p2 : p1;
            meshx.RawPositions[v + 2] = flip ? p1 : p2;
            float3 n = (flip ? -normal : normal).Normalized;
            meshx.RawNormals[v] = meshx.RawNormals[v + 1] = meshx.RawNormals[v + 2] = n;
            submesh.SetTriangle(f, v, v + 1, v + 2);
        }
        uploadHint[Renderite.Shared.MeshUploadHint.Flag.Geometry] = changed;
    }
}
