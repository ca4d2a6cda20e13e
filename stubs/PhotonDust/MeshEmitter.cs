// Replacement for PhotonDust's mesh emitters: particles born on the surface of a mesh (or on its vertices
// when it has no triangles), leaving along the surface normal; the skinned one follows the mesh's blend
// shapes and bones.
using System;
using Elements.Assets;
using Elements.Core;

namespace PhotonDust;

public abstract class MeshEmitterBase : TransformableEmitter
{
	private float[] _cumulativeAreas;

	private MeshX _distributionMesh;

	private int _distributionTriangles;

	public MeshX Mesh;

	/// <summary>Taken before the mesh is read for a step's emission (a dynamic mesh can change meanwhile).</summary>
	public Action MeshReadLockObtain;

	public Action MeshReadLockRelease;

	/// <summary>
	/// When true, triangles are picked by their area, so particles spread evenly over the surface; when
	/// false every triangle is as likely.
	/// </summary>
	public bool UniformDistribution;

	/// <summary>Makes the area table be built again at the next emission (after the mesh changed).</summary>
	public void InvalidateDistribution()
	{
		_cumulativeAreas = null;
	}

	internal override void BeginEmission() => MeshReadLockObtain?.Invoke();

	internal override void EndEmission() => MeshReadLockRelease?.Invoke();

	/// <summary>Moves a vertex from its stored place to where the emitter's mesh has it now.</summary>
	internal virtual void DeformVertex(MeshX mesh, int index, ref float3 position, ref float3 normal)
	{
	}

	internal override bool Emit(ref Particle particle, ParticleSystem system, ref color tint)
	{
		MeshX mesh = Mesh;
		if (mesh == null || mesh.VertexCount == 0)
		{
			return false;
		}
		Random random = system.Random;
		float3 position;
		float3 normal;
		int triangles = mesh.TotalTriangleCount;
		if (triangles > 0)
		{
			Triangle triangle = mesh.GetTriangleFromAllTriangleSubmeshes(PickTriangle(mesh, triangles, random));
			float u = random.NextSingle();
			float v = random.NextSingle();
			if (u + v > 1f)
			{
				u = 1f - u;
				v = 1f - v;
			}
			Vertex(mesh, triangle.Vertex0Index, out float3 p0, out float3 n0);
			Vertex(mesh, triangle.Vertex1Index, out float3 p1, out float3 n1);
			Vertex(mesh, triangle.Vertex2Index, out float3 p2, out float3 n2);
			position = p0 + (p1 - p0) * u + (p2 - p0) * v;
			normal = mesh.HasNormals ? n0 * (1f - u - v) + n1 * u + n2 * v : MathX.Cross(p1 - p0, p2 - p0);
		}
		else
		{
			Vertex(mesh, random.Next(mesh.VertexCount), out position, out normal);
		}
		normal = normal.Normalized;
		particle.position = TRS.TransformPoint(position);
		particle.velocity = normal == float3.Zero ? random.UnitVector() : TRS.TransformDirection(normal).Normalized;
		return true;
	}

	private void Vertex(MeshX mesh, int index, out float3 position, out float3 normal)
	{
		position = mesh.RawPositions[index];
		normal = mesh.HasNormals ? mesh.RawNormals[index] : float3.Zero;
		DeformVertex(mesh, index, ref position, ref normal);
	}

	private int PickTriangle(MeshX mesh, int triangles, Random random)
	{
		if (!UniformDistribution)
		{
			return random.Next(triangles);
		}
		if (_cumulativeAreas == null || _distributionMesh != mesh || _distributionTriangles != triangles)
		{
			BuildDistribution(mesh, triangles);
		}
		float total = _cumulativeAreas[triangles - 1];
		if (!(total > 0f))
		{
			return random.Next(triangles);
		}
		int index = Array.BinarySearch(_cumulativeAreas, random.NextSingle() * total);
		return Math.Min(index < 0 ? ~index : index, triangles - 1);
	}

	private void BuildDistribution(MeshX mesh, int triangles)
	{
		// Areas of the mesh as stored; a deforming mesh keeps the spread of its rest shape.
		float[] cumulative = new float[triangles];
		float sum = 0f;
		float3[] positions = mesh.RawPositions;
		for (int i = 0; i < triangles; i++)
		{
			Triangle t = mesh.GetTriangleFromAllTriangleSubmeshes(i);
			float3 a = positions[t.Vertex0Index];
			sum += MathX.Cross(positions[t.Vertex1Index] - a, positions[t.Vertex2Index] - a).Magnitude * 0.5f;
			cumulative[i] = sum;
		}
		_cumulativeAreas = cumulative;
		_distributionMesh = mesh;
		_distributionTriangles = triangles;
	}
}

public class MeshEmitter : MeshEmitterBase
{
}

/// <summary>
/// Emits from a skinned mesh in its current pose.
/// </summary>
public class SkinnedMeshEmitter : MeshEmitterBase
{
	/// <summary>Weight of each of the mesh's blend shapes.</summary>
	public float[] BlendshapeWeights;

	/// <summary>
	/// For each bone of the mesh, the matrix that takes a vertex from the mesh's stored (bind) pose to its
	/// posed place in the emitter's space. Without them the mesh is used unskinned.
	/// </summary>
	public float4x4[] BoneTransforms;

	internal override void DeformVertex(MeshX mesh, int index, ref float3 position, ref float3 normal)
	{
		float[] weights = BlendshapeWeights;
		if (weights != null)
		{
			int count = Math.Min(weights.Length, mesh.BlendShapeCount);
			for (int i = 0; i < count; i++)
			{
				if (weights[i] != 0f)
				{
					mesh.BlendShapes[i].GetDeltas(weights[i], index, out float3 dp, out float3 dn, out _);
					position += dp;
					normal += dn;
				}
			}
		}
		float4x4[] bones = BoneTransforms;
		if (bones == null || bones.Length == 0 || !mesh.HasBoneBindings)
		{
			return;
		}
		BoneBinding binding = mesh.RawBoneBindings[index];
		float3 skinnedPosition = float3.Zero;
		float3 skinnedNormal = float3.Zero;
		float total = 0f;
		for (int slot = 0; slot < 4; slot++)
		{
			binding.GetBinding(slot, out int bone, out float weight);
			if (bone < 0 || bone >= bones.Length || weight <= 0f)
			{
				continue;
			}
			skinnedPosition += bones[bone].TransformPoint(position) * weight;
			skinnedNormal += bones[bone].TransformDirection(normal) * weight;
			total += weight;
		}
		if (total > 0f)
		{
			position = skinnedPosition / total;
			normal = skinnedNormal / total;
		}
	}
}
