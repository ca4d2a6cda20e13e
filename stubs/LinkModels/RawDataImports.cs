// Replacement for the external link library's raw-data import messages. The JSON frame carries
// sizes and layout only; the data follows in the next binary frame (RawBinaryPayload), packed
// with no gaps in the order each type describes, little-endian as the machine's own memory.
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;

namespace ResoniteLink;

/// <summary>
/// A view of a row-major block of Width * Height values; this[x, y] is column x of row y.
/// </summary>
public readonly ref struct Span2D<T>
{
	private readonly Span<T> _data;

	public int Width { get; }

	public int Height { get; }

	public Span2D(Span<T> data, int width, int height)
	{
		if (width < 0 || height < 0 || data.Length != width * height)
		{
			throw new ArgumentException($"{data.Length} values cannot form {width} x {height}");
		}
		_data = data;
		Width = width;
		Height = height;
	}

	public ref T this[int x, int y]
	{
		get
		{
			if ((uint)x >= (uint)Width || (uint)y >= (uint)Height)
			{
				throw new IndexOutOfRangeException($"({x}, {y}) is outside {Width} x {Height}");
			}
			return ref _data[y * Width + x];
		}
	}
}

/// <summary>
/// Reads consecutive blocks of values from a binary payload.
/// </summary>
internal struct PayloadReader
{
	private readonly byte[] _payload;

	private int _position;

	public PayloadReader(byte[] payload)
	{
		_payload = payload ?? throw new InvalidOperationException("The message has no binary payload");
		_position = 0;
	}

	/// <summary>The bytes of the next count values of T.</summary>
	public Memory<byte> Take<T>(int count) where T : unmanaged
	{
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(nameof(count), "Counts cannot be negative");
		}
		long bytes = (long)count * Unsafe.SizeOf<T>();
		if (_position + bytes > _payload.Length)
		{
			throw new InvalidOperationException($"Binary payload is too short: {_payload.Length} bytes, at least {_position + bytes} needed");
		}
		Memory<byte> block = _payload.AsMemory(_position, (int)bytes);
		_position += (int)bytes;
		return block;
	}

	/// <summary>Throws when bytes are left over, which means the header and payload disagree.</summary>
	public void End()
	{
		if (_position != _payload.Length)
		{
			throw new InvalidOperationException($"Binary payload is {_payload.Length} bytes, {_position} expected");
		}
	}

	public static Span<T> As<T>(Memory<byte> block) where T : unmanaged => MemoryMarshal.Cast<byte, T>(block.Span);

	/// <summary>The whole payload as exactly count values of T.</summary>
	public static Span<T> All<T>(byte[] payload, int count) where T : unmanaged
	{
		var reader = new PayloadReader(payload);
		Memory<byte> block = reader.Take<T>(count);
		reader.End();
		return As<T>(block);
	}
}

/// <summary>
/// A texture of Width x Height; payload: color32 (r, g, b, a bytes) row by row.
/// </summary>
public class ImportTexture2DRawData : BinaryPayloadMessage
{
	public int Width { get; set; }

	public int Height { get; set; }

	/// <summary>A color profile name (case-insensitive); sRGB when empty.</summary>
	public string ColorProfile { get; set; }

	public Span2D<color32> AccessRawData() => new Span2D<color32>(PayloadReader.All<color32>(RawBinaryPayload, Width * Height), Width, Height);
}

/// <summary>
/// A linear HDR texture of Width x Height; payload: color (r, g, b, a floats) row by row.
/// </summary>
public class ImportTexture2DRawDataHDR : BinaryPayloadMessage
{
	public int Width { get; set; }

	public int Height { get; set; }

	public Span2D<color> AccessRawData() => new Span2D<color>(PayloadReader.All<color>(RawBinaryPayload, Width * Height), Width, Height);
}

/// <summary>
/// The faces of a Size x Size cubemap. Payload: the faces in the order +X, +Y, +Z, -X, -Y, -Z; each
/// face holds its mip levels from the largest down (Size >> level, at least 1, per side), each level
/// row by row.
/// </summary>
public abstract class CubemapRawDataBase<T> : BinaryPayloadMessage where T : unmanaged
{
	public int Size { get; set; }

	/// <summary>Whether the data holds the full mip chain down to 1 x 1, or the top level only.</summary>
	public bool MipMaps { get; set; }

	[JsonIgnore]
	public int MipMapCount => MipMaps && Size > 0 ? BitOperations.Log2((uint)Size) + 1 : 1;

	public Span2D<T> AccessPositiveX(int mip) => AccessFace(0, mip);

	public Span2D<T> AccessPositiveY(int mip) => AccessFace(1, mip);

	public Span2D<T> AccessPositiveZ(int mip) => AccessFace(2, mip);

	public Span2D<T> AccessNegativeX(int mip) => AccessFace(3, mip);

	public Span2D<T> AccessNegativeY(int mip) => AccessFace(4, mip);

	public Span2D<T> AccessNegativeZ(int mip) => AccessFace(5, mip);

	private static int MipSize(int size, int mip) => Math.Max(1, size >> mip);

	private Span2D<T> AccessFace(int face, int mip)
	{
		if (mip < 0 || mip >= MipMapCount)
		{
			throw new ArgumentOutOfRangeException(nameof(mip));
		}
		int faceLength = 0;
		int mipOffset = 0;
		for (int i = 0; i < MipMapCount; i++)
		{
			int side = MipSize(Size, i);
			if (i < mip)
			{
				mipOffset += side * side;
			}
			faceLength += side * side;
		}
		Span<T> all = PayloadReader.All<T>(RawBinaryPayload, faceLength * 6);
		int mipSide = MipSize(Size, mip);
		return new Span2D<T>(all.Slice(face * faceLength + mipOffset, mipSide * mipSide), mipSide, mipSide);
	}
}

/// <summary>A cubemap of color32 pixels.</summary>
public class ImportCubemapRawData : CubemapRawDataBase<color32>
{
	/// <summary>A color profile name (case-insensitive); sRGB when empty.</summary>
	public string ColorProfile { get; set; }
}

/// <summary>A linear HDR cubemap of color pixels.</summary>
public class ImportCubemapRawDataHDR : CubemapRawDataBase<color>
{
}

/// <summary>
/// Audio of SampleCount frames; payload: SampleCount * ChannelCount floats, channels interleaved.
/// </summary>
public class ImportAudioClipRawData : BinaryPayloadMessage
{
	public int SampleRate { get; set; }

	public int ChannelCount { get; set; }

	public int SampleCount { get; set; }

	public Span<float> AccessRawData() => PayloadReader.All<float>(RawBinaryPayload, SampleCount * ChannelCount);
}

/// <summary>
/// A mesh whose arrays come in the payload, in this order: positions (float3 per vertex), normals
/// (float3, if HasNormals), tangents (float4, if HasTangents), colors (color, if HasColors), each UV
/// channel (float2/3/4 per vertex by its dimension), bone weights (BoneWeightCount BoneWeights per
/// vertex), the indices (int) of each submesh in turn, then for each blend shape and each of its
/// frames the position deltas, normal deltas (if HasNormalDeltas) and tangent deltas (if
/// HasTangentDeltas), float3 per vertex. MapBuffer must run before the arrays are read.
/// </summary>
public class ImportMeshRawData : BinaryPayloadMessage
{
	public int VertexCount { get; set; }

	public bool HasNormals { get; set; }

	public bool HasTangents { get; set; }

	public bool HasColors { get; set; }

	/// <summary>The dimension (2, 3 or 4) of each UV channel.</summary>
	[JsonPropertyName("uvChannelDimensions")]
	public List<int> UV_Channel_Dimensions { get; set; }

	/// <summary>Bone weights per vertex, 0 to 4.</summary>
	public int BoneWeightCount { get; set; }

	public List<SubmeshRawData> Submeshes { get; set; }

	public List<BlendShapeRawData> BlendShapes { get; set; }

	public List<Bone> Bones { get; set; }

	private Memory<byte> _positions, _normals, _tangents, _colors, _boneWeights;

	private Memory<byte>[] _uvs;

	[JsonIgnore]
	public Span<float3> Positions => PayloadReader.As<float3>(_positions);

	[JsonIgnore]
	public Span<float3> Normals => PayloadReader.As<float3>(_normals);

	[JsonIgnore]
	public Span<float4> Tangents => PayloadReader.As<float4>(_tangents);

	[JsonIgnore]
	public Span<color> Colors => PayloadReader.As<color>(_colors);

	[JsonIgnore]
	public Span<BoneWeight> BoneWeights => PayloadReader.As<BoneWeight>(_boneWeights);

	public Span<float2> AccessUV_2D(int channel) => AccessUV<float2>(channel, 2);

	public Span<float3> AccessUV_3D(int channel) => AccessUV<float3>(channel, 3);

	public Span<float4> AccessUV_4D(int channel) => AccessUV<float4>(channel, 4);

	private Span<T> AccessUV<T>(int channel, int dimension) where T : unmanaged
	{
		if (UV_Channel_Dimensions[channel] != dimension)
		{
			throw new InvalidOperationException($"UV channel {channel} has {UV_Channel_Dimensions[channel]} dimensions, not {dimension}");
		}
		return PayloadReader.As<T>(_uvs[channel]);
	}

	/// <summary>
	/// Splits the payload into the arrays the header describes; throws when its size does not match.
	/// </summary>
	public void MapBuffer()
	{
		if (VertexCount < 0)
		{
			throw new ArgumentException("VertexCount cannot be negative");
		}
		var reader = new PayloadReader(RawBinaryPayload);
		_positions = reader.Take<float3>(VertexCount);
		_normals = HasNormals ? reader.Take<float3>(VertexCount) : default;
		_tangents = HasTangents ? reader.Take<float4>(VertexCount) : default;
		_colors = HasColors ? reader.Take<color>(VertexCount) : default;
		_uvs = new Memory<byte>[UV_Channel_Dimensions?.Count ?? 0];
		for (int i = 0; i < _uvs.Length; i++)
		{
			_uvs[i] = UV_Channel_Dimensions[i] switch
			{
				2 => reader.Take<float2>(VertexCount),
				3 => reader.Take<float3>(VertexCount),
				4 => reader.Take<float4>(VertexCount),
				_ => throw new NotSupportedException($"Unsupported UV channel dimensions: {UV_Channel_Dimensions[i]}"),
			};
		}
		_boneWeights = BoneWeightCount > 0 ? reader.Take<BoneWeight>(VertexCount * BoneWeightCount) : default;
		foreach (SubmeshRawData submesh in Submeshes ?? new List<SubmeshRawData>())
		{
			submesh.Map(ref reader);
		}
		foreach (BlendShapeRawData blendShape in BlendShapes ?? new List<BlendShapeRawData>())
		{
			foreach (BlendShapeFrameRawData frame in blendShape.Frames)
			{
				frame.Map(ref reader, VertexCount, blendShape.HasNormalDeltas, blendShape.HasTangentDeltas);
			}
		}
		reader.End();
	}
}

[JsonPolymorphic]
[JsonDerivedType(typeof(PointSubmeshRawData), "pointSubmeshRawData")]
[JsonDerivedType(typeof(TriangleSubmeshRawData), "triangleSubmeshRawData")]
public abstract class SubmeshRawData
{
	private Memory<byte> _indices;

	/// <summary>The submesh's indices; empty until the mesh's MapBuffer has run.</summary>
	[JsonIgnore]
	public Span<int> Indices => PayloadReader.As<int>(_indices);

	protected abstract int IndexCount { get; }

	internal void Map(ref PayloadReader reader) => _indices = reader.Take<int>(IndexCount);
}

/// <summary>PointCount points, one index each.</summary>
public class PointSubmeshRawData : SubmeshRawData
{
	public int PointCount { get; set; }

	protected override int IndexCount => PointCount;
}

/// <summary>TriangleCount triangles, three indices each.</summary>
public class TriangleSubmeshRawData : SubmeshRawData
{
	public int TriangleCount { get; set; }

	protected override int IndexCount => TriangleCount * 3;
}

public class BlendShapeRawData
{
	public string Name { get; set; }

	public bool HasNormalDeltas { get; set; }

	public bool HasTangentDeltas { get; set; }

	public List<BlendShapeFrameRawData> Frames { get; set; } = new List<BlendShapeFrameRawData>();
}

/// <summary>One blend shape frame: Position is its weight, the deltas come from the payload.</summary>
public class BlendShapeFrameRawData
{
	public float Position { get; set; }

	private Memory<byte> _positionDeltas, _normalDeltas, _tangentDeltas;

	[JsonIgnore]
	public Span<float3> PositionDeltas => PayloadReader.As<float3>(_positionDeltas);

	[JsonIgnore]
	public Span<float3> NormalDeltas => PayloadReader.As<float3>(_normalDeltas);

	[JsonIgnore]
	public Span<float3> TangentDeltas => PayloadReader.As<float3>(_tangentDeltas);

	internal void Map(ref PayloadReader reader, int vertexCount, bool normals, bool tangents)
	{
		_positionDeltas = reader.Take<float3>(vertexCount);
		_normalDeltas = normals ? reader.Take<float3>(vertexCount) : default;
		_tangentDeltas = tangents ? reader.Take<float3>(vertexCount) : default;
	}
}
