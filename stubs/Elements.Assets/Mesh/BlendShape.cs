// Replacement for Elements.Assets' BlendShape: per-vertex offsets of a MeshX, in frames by weight.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A blend shape: frames of position (and optionally normal and tangent) deltas, each reached
	/// at its weight; between frames the deltas are blended linearly.
	/// </summary>
	public class BlendShape
	{
		private readonly List<BlendShapeFrame> _frames = new List<BlendShapeFrame>();

		private bool _hasNormals;

		private bool _hasTangents;

		private int _capacity;

		public MeshX Mesh { get; }

		public string Name { get; set; }

		/// <summary>
		/// The blend shape's position in its mesh, or -1 once removed.
		/// </summary>
		public int Index
		{
			get
			{
				for (int i = 0; i < Mesh.BlendShapeCount; i++)
				{
					if (Mesh.BlendShapes[i] == this)
					{
						return i;
					}
				}
				return -1;
			}
		}

		public IReadOnlyList<BlendShapeFrame> Frames => _frames;

		public int FrameCount => _frames.Count;

		internal BlendShape(MeshX mesh, string name)
		{
			Mesh = mesh;
			Name = name;
		}

		public bool HasNormals
		{
			get => _hasNormals;
			set
			{
				_hasNormals = value;
				foreach (BlendShapeFrame frame in _frames)
				{
					frame.SetChannels(_capacity, _hasNormals, _hasTangents);
				}
			}
		}

		public bool HasTangents
		{
			get => _hasTangents;
			set
			{
				_hasTangents = value;
				foreach (BlendShapeFrame frame in _frames)
				{
					frame.SetChannels(_capacity, _hasNormals, _hasTangents);
				}
			}
		}

		public BlendShapeFrame AddFrame(float weight)
		{
			BlendShapeFrame frame = new BlendShapeFrame(this, weight);
			frame.SetChannels(_capacity, _hasNormals, _hasTangents);
			_frames.Add(frame);
			_frames.Sort((a, b) => a.Weight.CompareTo(b.Weight));
			return frame;
		}

		public void RemoveFrame(BlendShapeFrame frame) => _frames.Remove(frame);

		/// <summary>
		/// Rescales frame weights so the last frame is at weight 1, as frames given on a 0..100
		/// scale are brought to 0..1.
		/// </summary>
		public void NormalizeFrameWeights()
		{
			if (_frames.Count == 0)
			{
				return;
			}
			float max = _frames[_frames.Count - 1].Weight;
			if (max == 0f || max == 1f)
			{
				return;
			}
			foreach (BlendShapeFrame frame in _frames)
			{
				frame.Weight /= max;
			}
		}

		internal void EnsureCapacity(int capacity)
		{
			_capacity = Math.Max(_capacity, capacity);
			foreach (BlendShapeFrame frame in _frames)
			{
				frame.SetChannels(_capacity, _hasNormals, _hasTangents);
			}
		}

		internal void ClearVertices(int start, int count)
		{
			foreach (BlendShapeFrame frame in _frames)
			{
				frame.Clear(start, count);
			}
		}

		internal void RemoveVertices(int start, int count, int vertexCount)
		{
			foreach (BlendShapeFrame frame in _frames)
			{
				frame.Remove(start, count, vertexCount);
			}
		}

		internal void CopyFrom(BlendShape source, int vertexCount)
		{
			_hasNormals = source._hasNormals;
			_hasTangents = source._hasTangents;
			EnsureCapacity(vertexCount);
			foreach (BlendShapeFrame frame in source._frames)
			{
				AddFrame(frame.Weight).CopyFrom(frame, vertexCount);
			}
		}

		/// <summary>
		/// Whether any frame moves the vertex.
		/// </summary>
		public bool AffectsVertex(int index)
		{
			foreach (BlendShapeFrame frame in _frames)
			{
				if (frame.RawPositions[index] != float3.Zero || (frame.RawNormals != null && frame.RawNormals[index] != float3.Zero) || (frame.RawTangents != null && frame.RawTangents[index] != float3.Zero))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Whether no frame moves any vertex.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				for (int i = 0; i < Mesh.VertexCount; i++)
				{
					if (AffectsVertex(i))
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// The deltas at the weight: blended between the frames around it, from zero below the
		/// first frame, and extrapolated past the last.
		/// </summary>
		public void GetDeltas(float weight, int index, out float3 position, out float3 normal, out float3 tangent)
		{
			position = normal = tangent = float3.Zero;
			if (_frames.Count == 0 || weight == 0f)
			{
				return;
			}
			int next = 0;
			while (next < _frames.Count - 1 && _frames[next].Weight < weight)
			{
				next++;
			}
			BlendShapeFrame b = _frames[next];
			float prevWeight = next == 0 ? 0f : _frames[next - 1].Weight;
			float span = b.Weight - prevWeight;
			float t = span == 0f ? 1f : (weight - prevWeight) / span;
			b.Get(index, out float3 bp, out float3 bn, out float3 bt);
			float3 ap = float3.Zero, an = float3.Zero, at = float3.Zero;
			if (next > 0)
			{
				_frames[next - 1].Get(index, out ap, out an, out at);
			}
			position = ap + (bp - ap) * t;
			normal = an + (bn - an) * t;
			tangent = at + (bt - at) * t;
		}
	}
}
