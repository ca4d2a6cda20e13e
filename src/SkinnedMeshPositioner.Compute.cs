using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

#nullable enable

namespace FenrefenEngine;

public partial class SkinnedMeshPositioner
{
    private float4x4[] _boneTransforms = Array.Empty<float4x4>();

    protected override void OnAwake()
    {
        base.OnAwake();
        BarycentricCoordinate.Value = new float3(1f / 3f, 1f / 3f, 1f / 3f);
        LocalRotation.Value = floatQ.Identity;
        LocalScale.Value = float3.One;
    }

    /// <summary>
    /// Keeps the slot on the deformed triangle: at the barycentric point, offset and turned by
    /// LocalPosition and LocalRotation in the triangle's frame, with LocalScale as its own scale.
    /// </summary>
    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        MeshX? mesh = PrepareCompute();
        if (mesh == null)
        {
            return;
        }
        EnsureComputeData(mesh);
        UpdateBoneTransforms(mesh, _boneIndexes);
        ComputeFrame(mesh, out float3 point, out floatQ frame);
        Slot space = Skin.Target!.Slot;
        float3 position = space.LocalPointToGlobal(point + frame * LocalPosition.Value);
        floatQ rotation = space.LocalRotationToGlobal(frame * LocalRotation.Value);
        if (PositionDrive.IsLinkValid)
        {
            PositionDrive.Target.Value = Slot.Parent.GlobalPointToLocal(in position);
        }
        if (RotationDrive.IsLinkValid)
        {
            RotationDrive.Target.Value = Slot.Parent.GlobalRotationToLocal(in rotation);
        }
        if (ScaleDrive.IsLinkValid)
        {
            ScaleDrive.Target.Value = LocalScale.Value;
        }
    }

    /// <summary>
    /// Finds the point of the deformed mesh nearest to the slot and takes its triangle, the
    /// barycentric coordinate and the slot's current pose relative to that triangle's frame, so
    /// the slot stays where it is and then follows the mesh (its transform driven from then on,
    /// unless the drives already have targets). False when the mesh can't be used.
    /// </summary>
    private async Task<bool> ComputeParameters()
    {
        MeshX? mesh = PrepareCompute();
        if (mesh == null)
        {
            return false;
        }
        SkinnedMeshRenderer skin = Skin.Target!;
        float3 target = skin.Slot.GlobalPointToLocal(Slot.GlobalPosition);
        floatQ rotation = skin.Slot.GlobalRotationToLocal(Slot.GlobalRotation);
        float3 scale = Slot.LocalScale;
        int[] allBones = new int[mesh.BoneCount];
        for (int i = 0; i < allBones.Length; i++)
        {
            allBones[i] = i;
        }
        UpdateBoneTransforms(mesh, allBones);
        float4x4[] transforms = (float4x4[])_boneTransforms.Clone();
        float[] weights = new float[mesh.BlendShapeCount];
        skin.GetBlendshapeWeights(weights);
        await default(ToBackground);
        float3[] positions = new float3[mesh.VertexCount];
        for (int v = 0; v < positions.Length; v++)
        {
            positions[v] = Deform(mesh, v, transforms, weights, out _);
        }
        int best = -1;
        float bestDistance = float.MaxValue;
        float3 bestBarycentric = float3.Zero;
        for (int t = 0; t < mesh.TotalTriangleCount; t++)
        {
            Triangle triangle = mesh.GetTriangleFromAllTriangleSubmeshes(t);
            float3 a = positions[triangle.GetVertexIndexUnsafe(0)];
            float3 b = positions[triangle.GetVertexIndexUnsafe(1)];
            float3 c = positions[triangle.GetVertexIndexUnsafe(2)];
            float3 barycentric = ClosestBarycentric(a, b, c, target);
            float distance = MathX.Distance(a * barycentric.x + b * barycentric.y + c * barycentric.z, target);
            if (distance < bestDistance)
            {
                bestDistance = distance;
                best = t;
                bestBarycentric = barycentric;
            }
        }
        await default(ToWorld);
        if (best < 0 || IsRemoved)
        {
            return false;
        }
        TriangleIndex.Value = best;
        BarycentricCoordinate.Value = bestBarycentric;
        EnsureComputeData(mesh);
        UpdateBoneTransforms(mesh, _boneIndexes);
        ComputeFrame(mesh, out float3 point, out floatQ frame);
        floatQ inverse = frame.Inverted;
        LocalPosition.Value = inverse * (target - point);
        LocalRotation.Value = inverse * rotation;
        LocalScale.Value = scale;
        PositionDrive.Target ??= Slot.Position_Field;
        RotationDrive.Target ??= Slot.Rotation_Field;
        ScaleDrive.Target ??= Slot.Scale_Field;
        return true;
    }

    /// <summary>
    /// Each listed bone's transform from the mesh's bind space to the renderer's space.
    /// </summary>
    private void UpdateBoneTransforms(MeshX mesh, int[] bones)
    {
        if (_boneTransforms.Length != mesh.BoneCount)
        {
            _boneTransforms = new float4x4[mesh.BoneCount];
        }
        SkinnedMeshRenderer skin = Skin.Target!;
        foreach (int index in bones)
        {
            Slot? bone = skin.TryGetBone(index);
            _boneTransforms[index] = bone == null ? float4x4.Identity : bone.GetLocalToSpaceMatrix(skin.Slot) * mesh.GetBone(index).BindPose;
        }
    }

    /// <summary>
    /// The vertex in the renderer's space, with the blend shapes at the weights and the bones'
    /// transforms applied, as the renderer deforms it.
    /// </summary>
    private static float3 Deform(MeshX mesh, int vertex, float4x4[] bones, ReadOnlySpan<float> weights, out float3 normal)
    {
        float3 position = mesh.RawPositions[vertex];
        normal = mesh.HasNormals ? mesh.RawNormals[vertex] : float3.Zero;
        for (int i = 0; i < weights.Length; i++)
        {
            if (weights[i] != 0f)
            {
                mesh.BlendShapes[i].GetDeltas(weights[i], vertex, out float3 delta, out float3 normalDelta, out _);
                position += delta;
                normal += normalDelta;
            }
        }
        BoneBinding binding = mesh.RawBoneBindings[vertex];
        if (binding.TotalWeight <= 0f)
        {
            return position;
        }
        float3 skinned = float3.Zero;
        float3 skinnedNormal = float3.Zero;
        for (int j = 0; j < 4; j++)
        {
            binding.GetBinding(j, out int bone, out float weight);
            if (bone >= 0 && weight > 0f)
            {
                skinned += bones[bone].TransformPoint(position) * weight;
                skinnedNormal += bones[bone].TransformDirection(normal) * weight;
            }
        }
        normal = skinnedNormal;
        return skinned / binding.TotalWeight;
    }

    /// <summary>
    /// The cached triangle's frame in the renderer's space: the barycentric point, facing along
    /// its first edge with the normal up (the corners' normals blended, or the flat normal).
    /// </summary>
    private void ComputeFrame(MeshX mesh, out float3 point, out floatQ frame)
    {
        SkinnedMeshRenderer skin = Skin.Target!;
        Span<float> weights = stackalloc float[mesh.BlendShapeCount];
        foreach (int index in _blendshapeIndexes)
        {
            weights[index] = index < skin.BlendShapeWeights.Count ? skin.BlendShapeWeights[index] : 0f;
        }
        float3 barycentric = BarycentricCoordinate.Value;
        float3 a = Deform(mesh, _cachedTriangle.GetVertexIndexUnsafe(0), _boneTransforms, weights, out float3 na);
        float3 b = Deform(mesh, _cachedTriangle.GetVertexIndexUnsafe(1), _boneTransforms, weights, out float3 nb);
        float3 c = Deform(mesh, _cachedTriangle.GetVertexIndexUnsafe(2), _boneTransforms, weights, out float3 nc);
        point = a * barycentric.x + b * barycentric.y + c * barycentric.z;
        float3 normal = na * barycentric.x + nb * barycentric.y + nc * barycentric.z;
        if (AlwaysUseFlatNormal.Value || !mesh.HasNormals || normal.SqrMagnitude == 0f)
        {
            normal = MathX.Cross(b - a, c - a);
        }
        frame = floatQ.LookRotation((b - a).Normalized, normal.Normalized);
    }

    /// <summary>
    /// The barycentric coordinate of the triangle's point nearest to the given one.
    /// </summary>
    private static float3 ClosestBarycentric(float3 a, float3 b, float3 c, float3 p)
    {
        float3 ab = b - a, ac = c - a, ap = p - a;
        float d00 = MathX.Dot(ab, ab), d01 = MathX.Dot(ab, ac), d11 = MathX.Dot(ac, ac);
        float d20 = MathX.Dot(ap, ab), d21 = MathX.Dot(ap, ac);
        float denominator = d00 * d11 - d01 * d01;
        if (denominator > 0f)
        {
            float v = (d11 * d20 - d01 * d21) / denominator;
            float w = (d00 * d21 - d01 * d20) / denominator;
            if (v >= 0f && w >= 0f && v + w <= 1f)
            {
                return new float3(1f - v - w, v, w);
            }
        }
        // Outside the triangle: the nearest point lies on one of its edges.
        float3 best = new float3(1f, 0f, 0f);
        float bestDistance = MathX.Distance(a, p);
        void Edge(float3 from, float3 to, int i, int j)
        {
            float3 edge = to - from;
            float length = MathX.Dot(edge, edge);
            float t = length > 0f ? MathX.Clamp01(MathX.Dot(p - from, edge) / length) : 0f;
            float distance = MathX.Distance(from + edge * t, p);
            if (distance < bestDistance)
            {
                bestDistance = distance;
                float[] corners = new float[3];
                corners[i] = 1f - t;
                corners[j] = t;
                best = new float3(corners[0], corners[1], corners[2]);
            }
        }
        Edge(a, b, 0, 1);
        Edge(b, c, 1, 2);
        Edge(c, a, 2, 0);
        return best;
    }
}
