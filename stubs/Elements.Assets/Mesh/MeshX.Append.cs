// Part of the replacement for Elements.Assets' MeshX: appending one mesh to another.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Where an appended mesh's bones and blend shapes went: entry i is the index in the combined
	/// mesh of the source's bone or blend shape i.
	/// </summary>
	public struct AppendResult
	{
		public List<int> boneMapping;

		public List<int> blendshapeMapping;
	}

	public partial class MeshX
	{
		/// <summary>
		/// Adds the source's vertices (positions moved by the transform, normals and tangents
		/// turned by it; none leaves them as they are), channels this mesh lacks being added. Each source submesh goes into the
		/// submesh submeshIndex names (added as needed, of the source's topology). With
		/// mergeByName, bones and blend shapes that share a name with ones here are joined to them.
		/// </summary>
		public AppendResult Append(MeshX source, bool mergeByName, ref float4x4? transform, Func<Submesh, int> submeshIndex)
		{
			float4x4 matrix = transform ?? float4x4.Identity;
			int offset = _vertexCount;
			int count = source._vertexCount;
			HasNormals |= source.HasNormals;
			HasTangents |= source.HasTangents;
			HasColors |= source.HasColors;
			HasBoneBindings |= source.HasBoneBindings;
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (source._uvDimensions[channel] > _uvDimensions[channel])
				{
					SetUV_Dimension(channel, source._uvDimensions[channel]);
				}
			}
			SetVertexCount(offset + count);
			AppendResult result = new AppendResult { boneMapping = new List<int>(), blendshapeMapping = new List<int>() };
			foreach (MeshBone bone in source._bones)
			{
				MeshBone target = mergeByName ? _bones.Find(b => b.Name == bone.Name) : null;
				if (target == null)
				{
					target = AddBone(bone.Name);
					// The bind pose maps the combined mesh's space to the bone, so it undoes the transform.
					target.BindPose = bone.BindPose * matrix.Inverse;
				}
				result.boneMapping.Add(target.Index);
			}
			for (int i = 0; i < count; i++)
			{
				int to = offset + i;
				_positions[to] = matrix.TransformPoint(source._positions[i]);
				if (source._normals != null)
				{
					_normals[to] = matrix.TransformDirection(source._normals[i]).Normalized;
				}
				if (source._tangents != null)
				{
					float4 tangent = source._tangents[i];
					_tangents[to] = new float4(matrix.TransformDirection(tangent.xyz).Normalized, tangent.w);
				}
				if (source._colors != null)
				{
					_colors[to] = source._colors[i];
				}
				if (source._boneBindings != null)
				{
					BoneBinding binding = source._boneBindings[i];
					for (int slot = 0; slot < 4; slot++)
					{
						binding.GetBinding(slot, out int bone, out float weight);
						binding.SetBinding(slot, bone < 0 ? bone : result.boneMapping[bone], weight);
					}
					_boneBindings[to] = binding;
				}
				for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
				{
					if (source._uvDimensions[channel] > 0)
					{
						SetUVRaw(channel, to, source.GetUV(channel, i));
					}
				}
			}
			foreach (Submesh submesh in source._submeshes)
			{
				int index = submeshIndex(submesh);
				while (_submeshes.Count <= index)
				{
					AddSubmesh(submesh.Topology);
				}
				Submesh target = _submeshes[index];
				int start = target.Count * target.IndicesPerElement;
				target.SetCount(target.Count + submesh.Count);
				for (int j = 0; j < submesh.IndexCount; j++)
				{
					target.RawIndicies[start + j] = submesh.RawIndicies[j] + offset;
				}
			}
			foreach (BlendShape shape in source._blendShapes)
			{
				BlendShape target = mergeByName ? _blendShapes.Find(b => b.Name == shape.Name) : null;
				if (target == null)
				{
					target = AddBlendShape(shape.Name);
				}
				target.HasNormals |= shape.HasNormals;
				target.HasTangents |= shape.HasTangents;
				foreach (BlendShapeFrame frame in shape.Frames)
				{
					BlendShapeFrame into = FrameAt(target, frame.Weight);
					for (int i = 0; i < count; i++)
					{
						frame.Get(i, out float3 position, out float3 normal, out float3 tangent);
						into.RawPositions[offset + i] = matrix.TransformDirection(position);
						if (into.RawNormals != null)
						{
							into.RawNormals[offset + i] = matrix.TransformDirection(normal);
						}
						if (into.RawTangents != null)
						{
							into.RawTangents[offset + i] = matrix.TransformDirection(tangent);
						}
					}
				}
				result.blendshapeMapping.Add(target.Index);
			}
			return result;
		}

		private static BlendShapeFrame FrameAt(BlendShape shape, float weight)
		{
			foreach (BlendShapeFrame frame in shape.Frames)
			{
				if (frame.Weight == weight)
				{
					return frame;
				}
			}
			return shape.AddFrame(weight);
		}
	}
}
