// Replacement for Elements.Assets' Vertex: a handle to one vertex of a MeshX.
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// Reads and writes one vertex's streams in its mesh. Setting a stream the mesh doesn't have
	/// turns it on.
	/// </summary>
	public readonly struct Vertex
	{
		public readonly MeshX Mesh;

		public readonly int Index;

		public Vertex(MeshX mesh, int index)
		{
			Mesh = mesh;
			Index = index;
		}

		public float3 Position
		{
			get => Mesh.RawPositions[Index];
			set => Mesh.RawPositions[Index] = value;
		}

		public float3 Normal
		{
			get => Mesh.HasNormals ? Mesh.RawNormals[Index] : float3.Zero;
			set
			{
				Mesh.HasNormals = true;
				Mesh.RawNormals[Index] = value;
			}
		}

		/// <summary>
		/// The tangent direction; setting it keeps the bitangent sign (w), 1 for a new tangent.
		/// </summary>
		public float3 Tangent
		{
			get => Tangent4.xyz;
			set
			{
				float w = Mesh.HasTangents && Mesh.RawTangents[Index].w != 0f ? Mesh.RawTangents[Index].w : 1f;
				Tangent4 = new float4(value, w);
			}
		}

		/// <summary>
		/// The tangent with the bitangent sign in w.
		/// </summary>
		public float4 Tangent4
		{
			get => Mesh.HasTangents ? Mesh.RawTangents[Index] : float4.Zero;
			set
			{
				Mesh.HasTangents = true;
				Mesh.RawTangents[Index] = value;
			}
		}

		public color Color
		{
			get => Mesh.HasColors ? Mesh.RawColors[Index] : color.White;
			set
			{
				Mesh.HasColors = true;
				Mesh.RawColors[Index] = value;
			}
		}

		public void SetColor(ref color value)
		{
			Color = value;
		}

		public float2 UV0
		{
			get => GetUV(0);
			set => SetUV(0, value);
		}

		public BoneBinding BoneBinding
		{
			get => Mesh.HasBoneBindings ? Mesh.RawBoneBindings[Index] : BoneBinding.Empty;
			set
			{
				Mesh.HasBoneBindings = true;
				Mesh.RawBoneBindings[Index] = value;
			}
		}

		public float2 GetUV(int channel) => Mesh.GetUV_Dimension(channel) == 0 ? float2.Zero : Mesh.GetUV(channel, Index).xy;

		/// <summary>
		/// The coordinate in however many components the channel has, the rest zero.
		/// </summary>
		public float4 GetUV_Auto(int channel) => Mesh.GetUV_Dimension(channel) == 0 ? float4.Zero : Mesh.GetUV(channel, Index);

		public void SetUV_3D(int channel, in float3 uv)
		{
			if (Mesh.GetUV_Dimension(channel) == 0)
			{
				Mesh.SetUV_Dimension(channel, 3);
			}
			Mesh.SetUVRaw(channel, Index, new float4(uv));
		}

		public void SetUV_4D(int channel, in float4 uv) => SetUV(channel, uv);

		public void SetUV(int channel, in float2 uv)
		{
			if (Mesh.GetUV_Dimension(channel) == 0)
			{
				Mesh.SetUV_Dimension(channel, 2);
			}
			Mesh.SetUVRaw(channel, Index, new float4(uv));
		}

		public void SetUV(int channel, in float4 uv)
		{
			if (Mesh.GetUV_Dimension(channel) == 0)
			{
				Mesh.SetUV_Dimension(channel, 4);
			}
			Mesh.SetUVRaw(channel, Index, uv);
		}

		public static implicit operator int(Vertex vertex) => vertex.Index;

		public override string ToString() => $"Vertex {Index}: {Position}";
	}
}
