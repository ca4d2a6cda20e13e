// Replacement for Elements.Assets' MeshX: mesh data (vertex streams, submeshes, bones, blend shapes) that the engine builds, edits and uploads.
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// A mesh: vertex streams (positions, normals, tangents, colors, up to eight UV channels of 2 to
	/// 4 components, bone bindings), index submeshes of triangles or points, bones and blend
	/// shapes. The Raw arrays may be longer than VertexCount; only the first VertexCount entries
	/// are vertices.
	/// </summary>
	public partial class MeshX
	{
		public const int UV_CHANNEL_COUNT = 8;

		private int _vertexCount;

		private int _capacity;

		private float3[] _positions = Array.Empty<float3>();

		private float3[] _normals;

		private float4[] _tangents;

		private color[] _colors;

		private BoneBinding[] _boneBindings;

		private readonly int[] _uvDimensions = new int[UV_CHANNEL_COUNT];

		private readonly Array[] _uvs = new Array[UV_CHANNEL_COUNT];

		private readonly List<Submesh> _submeshes = new List<Submesh>();

		private readonly List<MeshBone> _bones = new List<MeshBone>();

		private readonly List<BlendShape> _blendShapes = new List<BlendShape>();

		internal readonly List<MeshXShape> shapes = new List<MeshXShape>();

		public ColorProfile Profile { get; set; } = ColorProfile.sRGB;

		/// <summary>
		/// When set, shapes built on this mesh follow the removal of other shapes' vertices and
		/// triangles, so several shapes can be removed and rebuilt independently.
		/// </summary>
		public bool TrackRemovals { get; set; }

		public int VertexCount => _vertexCount;

		public int SubmeshCount => _submeshes.Count;

		public int BoneCount => _bones.Count;

		public int BlendShapeCount => _blendShapes.Count;

		public IReadOnlyList<Submesh> Submeshes => _submeshes;

		public IReadOnlyList<MeshBone> Bones => _bones;

		public IReadOnlyList<BlendShape> BlendShapes => _blendShapes;

		public float3[] RawPositions => _positions;

		public float3[] RawNormals => _normals;

		public float4[] RawTangents => _tangents;

		public color[] RawColors => _colors;

		public BoneBinding[] RawBoneBindings => _boneBindings;

		public int TotalTriangleCount
		{
			get
			{
				int count = 0;
				foreach (Submesh submesh in _submeshes)
				{
					if (submesh is TriangleSubmesh triangles)
					{
						count += triangles.Count;
					}
				}
				return count;
			}
		}

		public int TotalPointCount
		{
			get
			{
				int count = 0;
				foreach (Submesh submesh in _submeshes)
				{
					if (submesh is PointSubmesh points)
					{
						count += points.Count;
					}
				}
				return count;
			}
		}

		public MeshX()
		{
		}

		/// <summary>
		/// A deep copy of another mesh.
		/// </summary>
		public MeshX(MeshX source)
		{
			Copy(source);
		}

		public bool HasNormals
		{
			get => _normals != null;
			set => _normals = value ? (_normals ?? new float3[_capacity]) : null;
		}

		public bool HasTangents
		{
			get => _tangents != null;
			set => _tangents = value ? (_tangents ?? new float4[_capacity]) : null;
		}

		public bool HasColors
		{
			get => _colors != null;
			set
			{
				if (value && _colors == null)
				{
					_colors = new color[_capacity];
					Array.Fill(_colors, color.White);
				}
				else if (!value)
				{
					_colors = null;
				}
			}
		}

		public bool HasBoneBindings
		{
			get => _boneBindings != null;
			set => _boneBindings = value ? (_boneBindings ?? NewBindings(_capacity)) : null;
		}

		public bool HasUV0s { get => GetUV_Dimension(0) > 0; set => SetUVChannel(0, value); }

		public bool HasUV1s { get => GetUV_Dimension(1) > 0; set => SetUVChannel(1, value); }

		public bool HasUV2s { get => GetUV_Dimension(2) > 0; set => SetUVChannel(2, value); }

		public bool HasUV3s { get => GetUV_Dimension(3) > 0; set => SetUVChannel(3, value); }

		/// <summary>
		/// One past the highest UV channel in use.
		/// </summary>
		public int UV_ChannelCount
		{
			get
			{
				for (int i = UV_CHANNEL_COUNT - 1; i >= 0; i--)
				{
					if (_uvDimensions[i] > 0)
					{
						return i + 1;
					}
				}
				return 0;
			}
		}

		private void SetUVChannel(int channel, bool value)
		{
			if (!value)
			{
				SetUV_Dimension(channel, 0);
			}
			else if (_uvDimensions[channel] == 0)
			{
				SetUV_Dimension(channel, 2);
			}
		}

		private static BoneBinding[] NewBindings(int count)
		{
			BoneBinding[] bindings = new BoneBinding[count];
			Array.Fill(bindings, BoneBinding.Empty);
			return bindings;
		}

		public int GetUV_Dimension(int channel) => _uvDimensions[channel];

		/// <summary>
		/// Sets how many components a UV channel has (0 removes it). Existing coordinates keep the
		/// components both dimensions have.
		/// </summary>
		public void SetUV_Dimension(int channel, int dimension)
		{
			if (dimension != 0 && (dimension < 2 || dimension > 4))
			{
				throw new ArgumentOutOfRangeException(nameof(dimension), "UV dimension must be 0, 2, 3 or 4");
			}
			int old = _uvDimensions[channel];
			if (old == dimension)
			{
				return;
			}
			Array source = _uvs[channel];
			_uvDimensions[channel] = dimension;
			_uvs[channel] = dimension switch
			{
				2 => new float2[_capacity],
				3 => new float3[_capacity],
				4 => new float4[_capacity],
				_ => null
			};
			if (source == null || dimension == 0)
			{
				return;
			}
			for (int i = 0; i < _vertexCount; i++)
			{
				SetUVRaw(channel, i, GetUVRaw(source, old, i));
			}
		}

		private static float4 GetUVRaw(Array array, int dimension, int index)
		{
			return dimension switch
			{
				2 => new float4(((float2[])array)[index].x, ((float2[])array)[index].y, 0f, 0f),
				3 => new float4(((float3[])array)[index], 0f),
				4 => ((float4[])array)[index],
				_ => default
			};
		}

		internal float4 GetUV(int channel, int index) => GetUVRaw(_uvs[channel], _uvDimensions[channel], index);

		internal void SetUVRaw(int channel, int index, in float4 uv)
		{
			switch (_uvDimensions[channel])
			{
				case 2:
					((float2[])_uvs[channel])[index] = uv.xy;
					break;
				case 3:
					((float3[])_uvs[channel])[index] = uv.xyz;
					break;
				case 4:
					((float4[])_uvs[channel])[index] = uv;
					break;
				default:
					throw new InvalidOperationException($"UV channel {channel} isn't present");
			}
		}

		/// <summary>
		/// The 2D coordinates of a channel, made 2D if the channel is missing.
		/// </summary>
		public float2[] GetRawUVs(int channel)
		{
			if (_uvDimensions[channel] != 2)
			{
				SetUV_Dimension(channel, 2);
			}
			return (float2[])_uvs[channel];
		}

		public float3[] GetRawUVs_3D(int channel)
		{
			if (_uvDimensions[channel] != 3)
			{
				SetUV_Dimension(channel, 3);
			}
			return (float3[])_uvs[channel];
		}

		public float4[] GetRawUVs_4D(int channel)
		{
			if (_uvDimensions[channel] != 4)
			{
				SetUV_Dimension(channel, 4);
			}
			return (float4[])_uvs[channel];
		}

		public Span<float3> AccessRawPositions() => _positions.AsSpan(0, _vertexCount);

		public Span<float3> AccessRawNormals() => _normals.AsSpan(0, _vertexCount);

		public Span<float4> AccessRawTangents() => _tangents.AsSpan(0, _vertexCount);

		public Span<color> AccessRawColors() => _colors.AsSpan(0, _vertexCount);

		public Span<float2> AccessRawUVs(int channel) => GetRawUVs(channel).AsSpan(0, _vertexCount);

		public Span<float3> AccessRawUV3s(int channel) => GetRawUVs_3D(channel).AsSpan(0, _vertexCount);

		public Span<float4> AccessRawUV4s(int channel) => GetRawUVs_4D(channel).AsSpan(0, _vertexCount);

		/// <summary>
		/// Applies the function to every coordinate of every 2D UV channel.
		/// </summary>
		public void ForEachUV(Func<float2, float2> function)
		{
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (_uvDimensions[channel] != 2)
				{
					continue;
				}
				float2[] uvs = (float2[])_uvs[channel];
				for (int i = 0; i < _vertexCount; i++)
				{
					uvs[i] = function(uvs[i]);
				}
			}
		}

		/// <summary>
		/// Applies the function to every coordinate of every UV channel, taken as four components
		/// (missing ones zero); the result keeps the channel's own components.
		/// </summary>
		public void ForEachUV(Func<float4, float4> function)
		{
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				switch (_uvs[channel])
				{
					case float2[] uv2:
						for (int i = 0; i < _vertexCount; i++)
						{
							uv2[i] = function(new float4(uv2[i].x, uv2[i].y, 0f, 0f)).xy;
						}
						break;
					case float3[] uv3:
						for (int i = 0; i < _vertexCount; i++)
						{
							uv3[i] = function(new float4(uv3[i].x, uv3[i].y, uv3[i].z, 0f)).xyz;
						}
						break;
					case float4[] uv4:
						for (int i = 0; i < _vertexCount; i++)
						{
							uv4[i] = function(uv4[i]);
						}
						break;
				}
			}
		}

		private static void Grow<T>(ref T[] array, int capacity, T fill)
		{
			if (array == null)
			{
				return;
			}
			int old = array.Length;
			Array.Resize(ref array, capacity);
			for (int i = old; i < capacity; i++)
			{
				array[i] = fill;
			}
		}

		private void EnsureCapacity(int count)
		{
			if (count <= _capacity)
			{
				return;
			}
			int capacity = Math.Max(count, Math.Max(4, _capacity * 2));
			Grow(ref _positions, capacity, default);
			Grow(ref _normals, capacity, default);
			Grow(ref _tangents, capacity, default);
			Grow(ref _colors, capacity, color.White);
			Grow(ref _boneBindings, capacity, BoneBinding.Empty);
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (_uvs[channel] != null)
				{
					Array resized = Array.CreateInstance(_uvs[channel].GetType().GetElementType(), capacity);
					Array.Copy(_uvs[channel], resized, _uvs[channel].Length);
					_uvs[channel] = resized;
				}
			}
			foreach (BlendShape blendShape in _blendShapes)
			{
				blendShape.EnsureCapacity(capacity);
			}
			_capacity = capacity;
		}

		/// <summary>
		/// Sets the vertex count; new vertices are at the origin, white, with no bone bindings.
		/// </summary>
		public void SetVertexCount(int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(count));
			}
			EnsureCapacity(count);
			if (count > _vertexCount)
			{
				ResetVertices(_vertexCount, count - _vertexCount);
			}
			_vertexCount = count;
		}

		/// <summary>
		/// Sets the vertex count; true when it changed.
		/// </summary>
		public bool EnsureVertexCount(int count)
		{
			if (_vertexCount == count)
			{
				return false;
			}
			SetVertexCount(count);
			return true;
		}

		private void ResetVertices(int start, int count)
		{
			Array.Clear(_positions, start, count);
			if (_normals != null) Array.Clear(_normals, start, count);
			if (_tangents != null) Array.Clear(_tangents, start, count);
			if (_colors != null) Array.Fill(_colors, color.White, start, count);
			if (_boneBindings != null) Array.Fill(_boneBindings, BoneBinding.Empty, start, count);
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (_uvs[channel] != null)
				{
					Array.Clear(_uvs[channel], start, count);
				}
			}
			foreach (BlendShape blendShape in _blendShapes)
			{
				blendShape.ClearVertices(start, count);
			}
		}

		public Vertex AddVertex()
		{
			SetVertexCount(_vertexCount + 1);
			return new Vertex(this, _vertexCount - 1);
		}

		public Vertex AddVertex(in float3 position)
		{
			Vertex vertex = AddVertex();
			_positions[vertex.Index] = position;
			return vertex;
		}

		/// <summary>
		/// Adds count vertices and writes their handles into the array (when given); returns the
		/// index of the first.
		/// </summary>
		public int AddVertices(int count, Vertex[] vertices = null)
		{
			int start = _vertexCount;
			SetVertexCount(start + count);
			if (vertices != null)
			{
				for (int i = 0; i < count; i++)
				{
					vertices[i] = new Vertex(this, start + i);
				}
			}
			return start;
		}

		/// <summary>Adds count vertices and appends their handles to the list.</summary>
		public int AddVertices(int count, System.Collections.Generic.List<Vertex> vertices)
		{
			int start = AddVertices(count);
			for (int i = 0; i < count; i++)
			{
				vertices.Add(new Vertex(this, start + i));
			}
			return start;
		}

		public Vertex GetVertex(int index)
		{
			if ((uint)index >= (uint)_vertexCount)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}
			return new Vertex(this, index);
		}

		/// <summary>
		/// Removes vertices and every triangle or point that uses them; the indices after them move
		/// down.
		/// </summary>
		public void RemoveVertices(int start, int count)
		{
			if (count <= 0)
			{
				return;
			}
			int end = start + count;
			foreach (Submesh submesh in _submeshes)
			{
				submesh.RemoveVertexRange(start, count);
			}
			int tail = _vertexCount - end;
			Array.Copy(_positions, end, _positions, start, tail);
			if (_normals != null) Array.Copy(_normals, end, _normals, start, tail);
			if (_tangents != null) Array.Copy(_tangents, end, _tangents, start, tail);
			if (_colors != null) Array.Copy(_colors, end, _colors, start, tail);
			if (_boneBindings != null) Array.Copy(_boneBindings, end, _boneBindings, start, tail);
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				if (_uvs[channel] != null)
				{
					Array.Copy(_uvs[channel], end, _uvs[channel], start, tail);
				}
			}
			foreach (BlendShape blendShape in _blendShapes)
			{
				blendShape.RemoveVertices(start, count, _vertexCount);
			}
			_vertexCount -= count;
			if (TrackRemovals)
			{
				foreach (MeshXShape shape in shapes)
				{
					shape.OnVerticesRemoved(start, count);
				}
			}
		}

		internal void OnElementsRemoved(Submesh submesh, int start, int count)
		{
			if (!TrackRemovals)
			{
				return;
			}
			foreach (MeshXShape shape in shapes)
			{
				shape.OnElementsRemoved(submesh, start, count);
			}
		}

		public S AddSubmesh<S>() where S : Submesh
		{
			S submesh = (S)Submesh.Create(typeof(S) == typeof(PointSubmesh) ? SubmeshTopology.Points : SubmeshTopology.Triangles, this);
			_submeshes.Add(submesh);
			return submesh;
		}

		public Submesh AddSubmesh(SubmeshTopology topology)
		{
			Submesh submesh = Submesh.Create(topology, this);
			_submeshes.Add(submesh);
			return submesh;
		}

		public Submesh InsertSubmesh(int index, SubmeshTopology topology)
		{
			Submesh submesh = Submesh.Create(topology, this);
			_submeshes.Insert(index, submesh);
			return submesh;
		}

		public Submesh GetSubmesh(int index) => _submeshes[index];

		/// <summary>
		/// The submesh at the index when it is of the asked type, else null.
		/// </summary>
		public S TryGetSubmesh<S>(int index) where S : Submesh
		{
			return index >= 0 && index < _submeshes.Count ? _submeshes[index] as S : null;
		}

		/// <summary>
		/// The first submesh of the asked type, or null.
		/// </summary>
		public S TryGetSubmesh<S>() where S : Submesh
		{
			foreach (Submesh submesh in _submeshes)
			{
				if (submesh is S match)
				{
					return match;
				}
			}
			return null;
		}

		public void RemoveSubmesh(int index)
		{
			_submeshes[index].Mesh = null;
			_submeshes.RemoveAt(index);
		}

		public void RemoveSubmesh(Submesh submesh)
		{
			if (_submeshes.Remove(submesh))
			{
				submesh.Mesh = null;
			}
		}

		/// <summary>
		/// The mesh's first triangle submesh, added when there is none, so a shape can be built on
		/// a mesh directly.
		/// </summary>
		public static implicit operator TriangleSubmesh(MeshX mesh)
		{
			return mesh.TryGetSubmesh<TriangleSubmesh>() ?? mesh.AddSubmesh<TriangleSubmesh>();
		}

		/// <summary>
		/// Adds a triangle to the given submesh (by index), adding triangle submeshes up to it when
		/// missing.
		/// </summary>
		public Triangle AddTriangle(Vertex v0, Vertex v1, Vertex v2, int submeshIndex = 0)
		{
			while (_submeshes.Count <= submeshIndex)
			{
				AddSubmesh<TriangleSubmesh>();
			}
			return ((TriangleSubmesh)_submeshes[submeshIndex]).AddTriangle(v0.Index, v1.Index, v2.Index);
		}

		/// <summary>
		/// Every triangle, counted over all triangle submeshes in order (as for
		/// <see cref="GetTriangleFromAllTriangleSubmeshes"/>), weighted by its area, to pick points
		/// spread evenly over the surface.
		/// </summary>
		public WeightedList<int> ComputeWeightedTriangleList()
		{
			WeightedList<int> list = new WeightedList<int>();
			int index = 0;
			foreach (Submesh submesh in _submeshes)
			{
				if (submesh is TriangleSubmesh triangles)
				{
					for (int i = 0; i < triangles.Count; i++, index++)
					{
						list.Add(index, triangles.GetTriangle(i).Area);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The triangle at an index counted over all triangle submeshes in order.
		/// </summary>
		public Triangle GetTriangleFromAllTriangleSubmeshes(int index)
		{
			foreach (Submesh submesh in _submeshes)
			{
				if (submesh is TriangleSubmesh triangles)
				{
					if (index < triangles.Count)
					{
						return triangles.GetTriangle(index);
					}
					index -= triangles.Count;
				}
			}
			throw new ArgumentOutOfRangeException(nameof(index));
		}

		public MeshBone AddBone(string name)
		{
			MeshBone bone = new MeshBone(this, _bones.Count, name);
			_bones.Add(bone);
			return bone;
		}

		public BlendShape AddBlendShape(string name)
		{
			BlendShape blendShape = new BlendShape(this, name);
			blendShape.EnsureCapacity(_capacity);
			_blendShapes.Add(blendShape);
			return blendShape;
		}

		/// <summary>
		/// Removes every vertex and index, keeping the submeshes (emptied), bones and channel setup.
		/// </summary>
		public void ClearVerticesAndIndicies()
		{
			_vertexCount = 0;
			foreach (Submesh submesh in _submeshes)
			{
				submesh.Clear();
			}
			foreach (MeshXShape shape in shapes)
			{
				shape.Forget();
			}
			shapes.Clear();
		}

		/// <summary>
		/// Empties the mesh: no vertices, submeshes, bones, blend shapes or optional channels.
		/// </summary>
		public void Clear()
		{
			ClearVerticesAndIndicies();
			foreach (Submesh submesh in _submeshes)
			{
				submesh.Mesh = null;
			}
			_submeshes.Clear();
			_bones.Clear();
			_blendShapes.Clear();
			_normals = null;
			_tangents = null;
			_colors = null;
			_boneBindings = null;
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				_uvDimensions[channel] = 0;
				_uvs[channel] = null;
			}
		}

		/// <summary>
		/// Makes this mesh a deep copy of the source; the filters, when given, pick which submeshes
		/// and blend shapes are copied.
		/// </summary>
		public void Copy(MeshX source, Func<Submesh, bool> submeshFilter = null, Func<BlendShape, bool> blendShapeFilter = null)
		{
			Clear();
			Profile = source.Profile;
			_capacity = source._vertexCount;
			_vertexCount = source._vertexCount;
			_positions = source._positions.AsSpan(0, _vertexCount).ToArray();
			_normals = source._normals?.AsSpan(0, _vertexCount).ToArray();
			_tangents = source._tangents?.AsSpan(0, _vertexCount).ToArray();
			_colors = source._colors?.AsSpan(0, _vertexCount).ToArray();
			_boneBindings = source._boneBindings?.AsSpan(0, _vertexCount).ToArray();
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				_uvDimensions[channel] = source._uvDimensions[channel];
				if (source._uvs[channel] != null)
				{
					_uvs[channel] = Array.CreateInstance(source._uvs[channel].GetType().GetElementType(), _vertexCount);
					Array.Copy(source._uvs[channel], _uvs[channel], _vertexCount);
				}
			}
			foreach (Submesh submesh in source._submeshes)
			{
				if (submeshFilter == null || submeshFilter(submesh))
				{
					AddSubmesh(submesh.Topology).CopyFrom(submesh);
				}
			}
			foreach (MeshBone bone in source._bones)
			{
				AddBone(bone.Name).BindPose = bone.BindPose;
			}
			foreach (BlendShape blendShape in source._blendShapes)
			{
				if (blendShapeFilter == null || blendShapeFilter(blendShape))
				{
					AddBlendShape(blendShape.Name).CopyFrom(blendShape, _vertexCount);
				}
			}
		}
	}
}
