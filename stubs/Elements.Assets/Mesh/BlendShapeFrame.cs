// Replacement for Elements.Assets' BlendShapeFrame: one frame of a blend shape's vertex deltas.
using System;
using Elements.Core;

namespace Elements.Assets
{
	public class BlendShapeFrame
	{
		public BlendShape BlendShape { get; }

		public float Weight { get; set; }

		public float3[] RawPositions { get; private set; } = Array.Empty<float3>();

		public float3[] RawNormals { get; private set; }

		public float3[] RawTangents { get; private set; }

		internal BlendShapeFrame(BlendShape blendShape, float weight)
		{
			BlendShape = blendShape;
			Weight = weight;
		}

		private static float3[] Fit(float3[] array, int capacity, bool present)
		{
			if (!present)
			{
				return null;
			}
			array ??= new float3[capacity];
			if (array.Length < capacity)
			{
				float3[] resized = new float3[capacity];
				Array.Copy(array, resized, array.Length);
				array = resized;
			}
			return array;
		}

		internal void SetChannels(int capacity, bool normals, bool tangents)
		{
			RawPositions = Fit(RawPositions, capacity, true);
			RawNormals = Fit(RawNormals, capacity, normals);
			RawTangents = Fit(RawTangents, capacity, tangents);
		}

		internal void Get(int index, out float3 position, out float3 normal, out float3 tangent)
		{
			position = RawPositions[index];
			normal = RawNormals?[index] ?? float3.Zero;
			tangent = RawTangents?[index] ?? float3.Zero;
		}

		internal void Clear(int start, int count)
		{
			Array.Clear(RawPositions, start, count);
			if (RawNormals != null) Array.Clear(RawNormals, start, count);
			if (RawTangents != null) Array.Clear(RawTangents, start, count);
		}

		internal void Remove(int start, int count, int vertexCount)
		{
			int tail = vertexCount - start - count;
			Array.Copy(RawPositions, start + count, RawPositions, start, tail);
			if (RawNormals != null) Array.Copy(RawNormals, start + count, RawNormals, start, tail);
			if (RawTangents != null) Array.Copy(RawTangents, start + count, RawTangents, start, tail);
		}

		internal void CopyFrom(BlendShapeFrame source, int vertexCount)
		{
			Array.Copy(source.RawPositions, RawPositions, vertexCount);
			if (source.RawNormals != null && RawNormals != null) Array.Copy(source.RawNormals, RawNormals, vertexCount);
			if (source.RawTangents != null && RawTangents != null) Array.Copy(source.RawTangents, RawTangents, vertexCount);
		}
	}
}
