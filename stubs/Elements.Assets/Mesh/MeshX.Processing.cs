// Replacement for Elements.Assets' MeshX: the geometry operations (normals, tangents, shading, merging, baking, bounds).
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace Elements.Assets
{
	public partial class MeshX
	{
		private IEnumerable<TriangleSubmesh> TriangleSubmeshes => _submeshes.OfType<TriangleSubmesh>();

		public MeshBone GetBone(int index) => _bones[index];

		public BoundingBox CalculateBoundingBox()
		{
			BoundingBox box = BoundingBox.Empty();
			for (int i = 0; i < _vertexCount; i++)
			{
				box.Encapsulate(_positions[i]);
			}
			return box;
		}

		private static float3 FaceNormal(in float3 a, in float3 b, in float3 c) => MathX.Cross(b - a, c - a);

		/// <summary>
		/// Normals from the area-weighted normals of the triangles around each vertex. With merged,
		/// vertices at the same position share one normal (smooth across UV seams); with an epsilon
		/// above zero, positions that round to the same multiple of it count as the same.
		/// </summary>
		private void ComputeNormals(float3[] positions, float3[] target, bool merged, double epsilon = 0)
		{
			Array.Clear(target, 0, _vertexCount);
			foreach (TriangleSubmesh submesh in TriangleSubmeshes)
			{
				int[] indicies = submesh.RawIndicies;
				for (int t = 0; t < submesh.Count; t++)
				{
					int a = indicies[t * 3], b = indicies[t * 3 + 1], c = indicies[t * 3 + 2];
					float3 normal = FaceNormal(positions[a], positions[b], positions[c]);
					target[a] += normal;
					target[b] += normal;
					target[c] += normal;
				}
			}
			if (merged)
			{
				float3 Key(in float3 p) => epsilon > 0 ? new float3((float)Math.Round(p.x / epsilon), (float)Math.Round(p.y / epsilon), (float)Math.Round(p.z / epsilon)) : p;
				Dictionary<float3, float3> sums = new Dictionary<float3, float3>();
				for (int i = 0; i < _vertexCount; i++)
				{
					float3 key = Key(positions[i]);
					sums[key] = sums.TryGetValue(key, out float3 sum) ? sum + target[i] : target[i];
				}
				for (int i = 0; i < _vertexCount; i++)
				{
					target[i] = sums[Key(positions[i])];
				}
			}
			for (int i = 0; i < _vertexCount; i++)
			{
				target[i] = target[i].Normalized;
			}
		}

		public void RecalculateNormals()
		{
			HasNormals = true;
			ComputeNormals(_positions, _normals, false);
		}

		public void RecalculateNormalsMerged(double epsilon = 0)
		{
			HasNormals = true;
			ComputeNormals(_positions, _normals, true, epsilon);
		}

		/// <summary>
		/// Tangents along the direction of increasing U of UV0, with w = ±1 giving the bitangent's
		/// side. With angleWeighted each triangle adds in proportion to its corner angle, as
		/// MikkTSpace weighs them; otherwise in proportion to its area.
		/// </summary>
		private void ComputeTangents(float3[] positions, float3[] normals, float4[] target, bool angleWeighted)
		{
			float2[] uvs = _uvDimensions[0] == 2 ? (float2[])_uvs[0] : null;
			float3[] tangents = new float3[_vertexCount];
			float3[] bitangents = new float3[_vertexCount];
			foreach (TriangleSubmesh submesh in TriangleSubmeshes)
			{
				int[] indicies = submesh.RawIndicies;
				for (int t = 0; t < submesh.Count; t++)
				{
					for (int corner = 0; corner < 3; corner++)
					{
						int i0 = indicies[t * 3 + corner], i1 = indicies[t * 3 + (corner + 1) % 3], i2 = indicies[t * 3 + (corner + 2) % 3];
						float3 e1 = positions[i1] - positions[i0];
						float3 e2 = positions[i2] - positions[i0];
						float2 d1 = uvs == null ? new float2(1f, 0f) : uvs[i1] - uvs[i0];
						float2 d2 = uvs == null ? new float2(0f, 1f) : uvs[i2] - uvs[i0];
						float det = d1.x * d2.y - d2.x * d1.y;
						if (MathF.Abs(det) < 1e-12f)
						{
							continue;
						}
						float r = 1f / det;
						float3 tangent = (e1 * d2.y - e2 * d1.y) * r;
						float3 bitangent = (e2 * d1.x - e1 * d2.x) * r;
						float weight = angleWeighted ? MathF.Acos(Math.Clamp(MathX.Dot(e1.Normalized, e2.Normalized), -1f, 1f)) : 1f;
						if (angleWeighted)
						{
							tangent = tangent.Normalized;
							bitangent = bitangent.Normalized;
						}
						tangents[i0] += tangent * weight;
						bitangents[i0] += bitangent * weight;
					}
				}
			}
			for (int i = 0; i < _vertexCount; i++)
			{
				float3 n = normals?[i] ?? float3.Zero;
				float3 tangent = (tangents[i] - n * MathX.Dot(n, tangents[i])).Normalized;
				float w = MathX.Dot(MathX.Cross(n, tangent), bitangents[i]) < 0f ? -1f : 1f;
				target[i] = new float4(tangent, w);
			}
		}

		private float3[] NormalsOrComputed()
		{
			if (_normals != null)
			{
				return _normals;
			}
			float3[] normals = new float3[_capacity];
			ComputeNormals(_positions, normals, false);
			return normals;
		}

		public void RecalculateTangents()
		{
			HasTangents = true;
			ComputeTangents(_positions, NormalsOrComputed(), _tangents, false);
		}

		public void RecalculateTangentsMikktspace()
		{
			HasTangents = true;
			ComputeTangents(_positions, NormalsOrComputed(), _tangents, true);
		}

		private void RecalculateBlendshapeChannels(bool normals, bool merged, bool tangents)
		{
			float3[] baseNormals = NormalsOrComputed();
			float4[] baseTangents = new float4[_vertexCount];
			if (tangents)
			{
				ComputeTangents(_positions, baseNormals, baseTangents, true);
			}
			float3[] deformed = new float3[_vertexCount];
			float3[] deformedNormals = new float3[_vertexCount];
			float4[] deformedTangents = new float4[_vertexCount];
			foreach (BlendShape blendShape in _blendShapes)
			{
				if (normals)
				{
					blendShape.HasNormals = true;
				}
				if (tangents)
				{
					blendShape.HasTangents = true;
				}
				foreach (BlendShapeFrame frame in blendShape.Frames)
				{
					for (int i = 0; i < _vertexCount; i++)
					{
						deformed[i] = _positions[i] + frame.RawPositions[i];
					}
					ComputeNormals(deformed, deformedNormals, merged);
					if (normals)
					{
						for (int i = 0; i < _vertexCount; i++)
						{
							frame.RawNormals[i] = deformedNormals[i] - baseNormals[i];
						}
					}
					if (tangents)
					{
						ComputeTangents(deformed, deformedNormals, deformedTangents, true);
						for (int i = 0; i < _vertexCount; i++)
						{
							frame.RawTangents[i] = deformedTangents[i].xyz - baseTangents[i].xyz;
						}
					}
				}
			}
		}

		public void RecalculateBlendshapeNormals() => RecalculateBlendshapeChannels(true, false, false);

		public void RecalculateBlendshapeNormalsMerged() => RecalculateBlendshapeChannels(true, true, false);

		public void RecalculateBlendshapeTangentsMikktspace() => RecalculateBlendshapeChannels(false, false, true);

		public void StripBlendshapeNormals()
		{
			foreach (BlendShape blendShape in _blendShapes)
			{
				blendShape.HasNormals = false;
			}
		}

		public void StripBlendshapeTangents()
		{
			foreach (BlendShape blendShape in _blendShapes)
			{
				blendShape.HasTangents = false;
			}
		}

		public void StripEmptyBlendshapes()
		{
			_blendShapes.RemoveAll(b => b.IsEmpty);
		}

		/// <summary>
		/// Replaces all blend shapes with one (named as given, or "Merged") whose single frame at
		/// weight 1 holds every shape's deltas at full weight added up.
		/// </summary>
		public void MergeBlendshapes(string name)
		{
			if (_blendShapes.Count == 0)
			{
				return;
			}
			bool normals = _blendShapes.Any(b => b.HasNormals);
			bool tangents = _blendShapes.Any(b => b.HasTangents);
			BlendShape merged = new BlendShape(this, name ?? "Merged");
			merged.EnsureCapacity(_capacity);
			merged.HasNormals = normals;
			merged.HasTangents = tangents;
			BlendShapeFrame target = merged.AddFrame(1f);
			foreach (BlendShape blendShape in _blendShapes)
			{
				for (int i = 0; i < _vertexCount; i++)
				{
					blendShape.GetDeltas(1f, i, out float3 p, out float3 n, out float3 t);
					target.RawPositions[i] += p;
					if (normals) target.RawNormals[i] += n;
					if (tangents) target.RawTangents[i] += t;
				}
			}
			_blendShapes.Clear();
			_blendShapes.Add(merged);
		}

		/// <summary>
		/// Applies blend shapes at the given weights (by blend shape index) to the vertices and
		/// removes them.
		/// </summary>
		public void BakeBlendShapes(IReadOnlyDictionary<int, float> weights)
		{
			foreach (KeyValuePair<int, float> pair in weights)
			{
				if (pair.Key < 0 || pair.Key >= _blendShapes.Count || pair.Value == 0f)
				{
					continue;
				}
				BlendShape blendShape = _blendShapes[pair.Key];
				for (int i = 0; i < _vertexCount; i++)
				{
					blendShape.GetDeltas(pair.Value, i, out float3 p, out float3 n, out float3 t);
					_positions[i] += p;
					if (_normals != null && blendShape.HasNormals) _normals[i] = (_normals[i] + n).Normalized;
					if (_tangents != null && blendShape.HasTangents) _tangents[i] = new float4((_tangents[i].xyz + t).Normalized, _tangents[i].w);
				}
			}
			_blendShapes.Clear();
		}

		/// <summary>
		/// Moves the vertices to where the bones put them (bone transform times bind pose, blended by
		/// the weights) and removes the skinning.
		/// </summary>
		public void BakeSkinnedMesh(float4x4[] boneTransforms)
		{
			if (_boneBindings == null)
			{
				return;
			}
			float4x4[] skin = new float4x4[_bones.Count];
			for (int b = 0; b < _bones.Count && b < boneTransforms.Length; b++)
			{
				skin[b] = boneTransforms[b] * _bones[b].BindPose;
			}
			for (int i = 0; i < _vertexCount; i++)
			{
				BoneBinding binding = _boneBindings[i];
				float3 position = float3.Zero, normal = float3.Zero, tangent = float3.Zero;
				float total = 0f;
				for (int slot = 0; slot < 4; slot++)
				{
					binding.GetBinding(slot, out int bone, out float weight);
					if (bone < 0 || bone >= skin.Length || weight <= 0f)
					{
						continue;
					}
					position += skin[bone].TransformPoint(_positions[i]) * weight;
					if (_normals != null) normal += skin[bone].TransformDirection(_normals[i]) * weight;
					if (_tangents != null) tangent += skin[bone].TransformDirection(_tangents[i].xyz) * weight;
					total += weight;
				}
				if (total <= 0f)
				{
					continue;
				}
				_positions[i] = position / total;
				if (_normals != null) _normals[i] = normal.Normalized;
				if (_tangents != null) _tangents[i] = new float4(tangent.Normalized, _tangents[i].w);
			}
			_boneBindings = null;
			_bones.Clear();
		}

		public void SortTrimAndNormalizeBoneWeights(float threshold, int maxBones)
		{
			if (_boneBindings == null)
			{
				return;
			}
			for (int i = 0; i < _vertexCount; i++)
			{
				_boneBindings[i].SortTrimAndNormalize(threshold, maxBones);
			}
		}

		public void FlipNormals()
		{
			if (_normals == null)
			{
				return;
			}
			for (int i = 0; i < _vertexCount; i++)
			{
				_normals[i] = -_normals[i];
			}
		}

		public void ReverseWinding()
		{
			foreach (TriangleSubmesh submesh in TriangleSubmeshes)
			{
				int[] indicies = submesh.RawIndicies;
				for (int t = 0; t < submesh.Count; t++)
				{
					(indicies[t * 3 + 1], indicies[t * 3 + 2]) = (indicies[t * 3 + 2], indicies[t * 3 + 1]);
				}
			}
		}

		/// <summary>
		/// Copies every vertex of vertex 0..count into new vertices at the end, returning the offset
		/// of the copies.
		/// </summary>
		private int DuplicateVertices(int count)
		{
			int offset = _vertexCount;
			SetVertexCount(_vertexCount + count);
			Array.Copy(_positions, 0, _positions, offset, count);
			if (_normals != null) Array.Copy(_normals, 0, _normals, offset, count);
			if (_tangents != null) Array.Copy(_tangents, 0, _tangents, offset, count);
			if (_colors != null) Array.Copy(_colors, 0, _colors, offset, count);
			if (_boneBindings != null) Array.Copy(_boneBindings, 0, _boneBindings, offset, count);
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (_uvs[channel] != null)
				{
					Array.Copy(_uvs[channel], 0, _uvs[channel], offset, count);
				}
			}
			foreach (BlendShape blendShape in _blendShapes)
			{
				foreach (BlendShapeFrame frame in blendShape.Frames)
				{
					Array.Copy(frame.RawPositions, 0, frame.RawPositions, offset, count);
					if (frame.RawNormals != null) Array.Copy(frame.RawNormals, 0, frame.RawNormals, offset, count);
					if (frame.RawTangents != null) Array.Copy(frame.RawTangents, 0, frame.RawTangents, offset, count);
				}
			}
			return offset;
		}

		/// <summary>
		/// Adds a back face for every triangle: copies of the vertices with flipped normals and the
		/// triangles with reversed winding.
		/// </summary>
		public void MakeDualSided()
		{
			int count = _vertexCount;
			int offset = DuplicateVertices(count);
			for (int i = offset; i < offset + count; i++)
			{
				if (_normals != null) _normals[i] = -_normals[i];
				if (_tangents != null) _tangents[i] = new float4(-_tangents[i].xyz, _tangents[i].w);
			}
			foreach (TriangleSubmesh submesh in TriangleSubmeshes.ToList())
			{
				int triangles = submesh.Count;
				for (int t = 0; t < triangles; t++)
				{
					submesh.AddTriangle(submesh.RawIndicies[t * 3] + offset, submesh.RawIndicies[t * 3 + 2] + offset, submesh.RawIndicies[t * 3 + 1] + offset);
				}
			}
		}

		/// <summary>
		/// Gives every triangle its own three vertices with the triangle's normal.
		/// </summary>
		public void ConvertToFlatShading()
		{
			MeshX source = new MeshX(this);
			ClearVerticesAndIndicies();
			HasNormals = true;
			foreach (TriangleSubmesh submesh in TriangleSubmeshes)
			{
				TriangleSubmesh sourceSubmesh = (TriangleSubmesh)source._submeshes[submesh.Index];
				submesh.SetCount(sourceSubmesh.Count);
				for (int t = 0; t < sourceSubmesh.Count; t++)
				{
					int start = _vertexCount;
					SetVertexCount(start + 3);
					for (int corner = 0; corner < 3; corner++)
					{
						CopyVertex(source, sourceSubmesh.RawIndicies[t * 3 + corner], start + corner);
					}
					float3 normal = FaceNormal(_positions[start], _positions[start + 1], _positions[start + 2]).Normalized;
					_normals[start] = _normals[start + 1] = _normals[start + 2] = normal;
					submesh.SetTriangle(t, start, start + 1, start + 2);
				}
			}
		}

		private void CopyVertex(MeshX source, int from, int to)
		{
			_positions[to] = source._positions[from];
			if (_normals != null && source._normals != null) _normals[to] = source._normals[from];
			if (_tangents != null && source._tangents != null) _tangents[to] = source._tangents[from];
			if (_colors != null && source._colors != null) _colors[to] = source._colors[from];
			if (_boneBindings != null && source._boneBindings != null) _boneBindings[to] = source._boneBindings[from];
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (_uvs[channel] != null && source._uvs[channel] != null)
				{
					SetUVRaw(channel, to, source.GetUV(channel, from));
				}
			}
			for (int b = 0; b < _blendShapes.Count && b < source._blendShapes.Count; b++)
			{
				for (int f = 0; f < _blendShapes[b].Frames.Count; f++)
				{
					BlendShapeFrame target = _blendShapes[b].Frames[f], origin = source._blendShapes[b].Frames[f];
					target.RawPositions[to] = origin.RawPositions[from];
					if (target.RawNormals != null) target.RawNormals[to] = origin.RawNormals[from];
					if (target.RawTangents != null) target.RawTangents[to] = origin.RawTangents[from];
				}
			}
		}

		/// <summary>
		/// Adds one point submesh that holds every vertex once.
		/// </summary>
		public void SetupAsPointCloud()
		{
			PointSubmesh points = AddSubmesh<PointSubmesh>();
			points.SetCountAndSequence(_vertexCount, 0);
		}

		/// <summary>
		/// Replaces all submeshes with one point submesh of every vertex.
		/// </summary>
		public void ConvertToPointCloud()
		{
			foreach (Submesh submesh in _submeshes)
			{
				submesh.Mesh = null;
			}
			_submeshes.Clear();
			SetupAsPointCloud();
		}

		private bool SameVertex(int a, int b)
		{
			if (_positions[a] != _positions[b]) return false;
			if (_normals != null && _normals[a] != _normals[b]) return false;
			if (_tangents != null && _tangents[a] != _tangents[b]) return false;
			if (_colors != null && _colors[a] != _colors[b]) return false;
			if (_boneBindings != null && !_boneBindings[a].Equals(_boneBindings[b])) return false;
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (_uvs[channel] != null && GetUV(channel, a) != GetUV(channel, b)) return false;
			}
			foreach (BlendShape blendShape in _blendShapes)
			{
				foreach (BlendShapeFrame frame in blendShape.Frames)
				{
					if (frame.RawPositions[a] != frame.RawPositions[b]) return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A copy where vertices equal in every stream are merged into one.
		/// </summary>
		public MeshX GetMergedDoubles()
		{
			int[] remap = new int[_vertexCount];
			List<int> kept = new List<int>();
			Dictionary<float3, List<int>> byPosition = new Dictionary<float3, List<int>>();
			for (int i = 0; i < _vertexCount; i++)
			{
				if (!byPosition.TryGetValue(_positions[i], out List<int> candidates))
				{
					byPosition[_positions[i]] = candidates = new List<int>();
				}
				int match = candidates.FirstOrDefault(c => SameVertex(c, i), -1);
				if (match >= 0)
				{
					remap[i] = remap[match];
					continue;
				}
				candidates.Add(i);
				remap[i] = kept.Count;
				kept.Add(i);
			}
			MeshX result = new MeshX();
			result.Copy(this);
			result.ClearVerticesAndIndicies();
			result.SetVertexCount(kept.Count);
			for (int i = 0; i < kept.Count; i++)
			{
				result.CopyVertex(this, kept[i], i);
			}
			for (int s = 0; s < _submeshes.Count; s++)
			{
				Submesh target = result._submeshes[s];
				target.CopyFrom(_submeshes[s]);
				for (int i = 0; i < target.IndexCount; i++)
				{
					target.RawIndicies[i] = remap[target.RawIndicies[i]];
				}
			}
			return result;
		}

		/// <summary>
		/// Per bone: how many vertices it moves and the bounds of those vertices in the bone's space.
		/// </summary>
		public List<BoneMetadata> CalculateBoneMetadata()
		{
			List<BoneMetadata> result = new List<BoneMetadata>();
			for (int b = 0; b < _bones.Count; b++)
			{
				result.Add(new BoneMetadata());
			}
			if (_boneBindings == null)
			{
				return result;
			}
			for (int i = 0; i < _vertexCount; i++)
			{
				for (int slot = 0; slot < 4; slot++)
				{
					_boneBindings[i].GetBinding(slot, out int bone, out float weight);
					if (bone < 0 || bone >= _bones.Count || weight <= 0f)
					{
						continue;
					}
					BoneMetadata metadata = result[bone];
					metadata.TotalVertexCount++;
					metadata.WeightedVertexCount += weight;
					metadata.Bounds.Encapsulate(_bones[bone].BindPose.TransformPoint(_positions[i]));
				}
			}
			return result;
		}

		/// <summary>
		/// Per bone, a sphere in the bone's space around the vertices the bone moves.
		/// </summary>
		public List<ApproximateBoneBounds> CalculateApproximateBoneBounds(IReadOnlyList<BoneMetadata> boneMetadata)
		{
			List<ApproximateBoneBounds> result = new List<ApproximateBoneBounds>();
			for (int b = 0; b < _bones.Count; b++)
			{
				BoneMetadata metadata = b < boneMetadata.Count ? boneMetadata[b] : null;
				if (metadata == null || metadata.TotalVertexCount == 0)
				{
					result.Add(new ApproximateBoneBounds(b, float3.Zero, 0f));
					continue;
				}
				result.Add(new ApproximateBoneBounds(b, metadata.Bounds.Center, metadata.Bounds.Size.Magnitude * 0.5f));
			}
			return result;
		}
	}
}
