// Replacement for Elements.Assets' MeshX: the binary mesh file the engine stores and loads.
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using Elements.Core;
using K4os.Compression.LZ4.Streams;
using Renderite.Shared;

namespace Elements.Assets
{
	public partial class MeshX
	{
		/// <summary>
		/// How the body of a mesh file is compressed.
		/// </summary>
		public enum Encoding : byte
		{
			Plain,
			LZ4,
			Brotli,
			/// <summary>The best-ratio compression (Brotli), for meshes stored once and read often.</summary>
			Compressed
		}

		private static readonly byte[] MAGIC = { (byte)'M', (byte)'e', (byte)'s', (byte)'h', (byte)'X' };

		private const byte FORMAT_VERSION = 0;

		/// <summary>
		/// Reads a mesh written by Encode.
		/// </summary>
		public MeshX(Stream stream)
		{
			Decode(stream);
		}

		public void SaveToFile(string path, Encoding encoding = Encoding.LZ4)
		{
			using FileStream file = File.Create(path);
			Encode(file, encoding);
		}

		/// <summary>
		/// Writes "MeshX", a format version and the encoding, then the (compressed) body: vertex
		/// count, profile, each present stream, submeshes, bones and blend shapes.
		/// </summary>
		public void Encode(Stream stream, Encoding encoding = Encoding.LZ4)
		{
			stream.Write(MAGIC);
			stream.WriteByte(FORMAT_VERSION);
			stream.WriteByte((byte)encoding);
			Stream body = encoding switch
			{
				Encoding.Plain => stream,
				Encoding.LZ4 => LZ4Stream.Encode(stream, leaveOpen: true),
				Encoding.Brotli or Encoding.Compressed => new BrotliStream(stream, CompressionLevel.Optimal, leaveOpen: true),
				_ => throw new ArgumentOutOfRangeException(nameof(encoding))
			};
			using (BinaryWriter writer = new BinaryWriter(body, System.Text.Encoding.UTF8, leaveOpen: encoding == Encoding.Plain))
			{
				WriteBody(writer);
			}
		}

		private static void WriteArray<T>(BinaryWriter writer, T[] array, int count) where T : unmanaged
		{
			writer.Write(array != null);
			if (array != null)
			{
				writer.Write(MemoryMarshal.AsBytes(array.AsSpan(0, count)));
			}
		}

		private static T[] ReadArray<T>(BinaryReader reader, int count) where T : unmanaged
		{
			if (!reader.ReadBoolean())
			{
				return null;
			}
			T[] array = new T[count];
			reader.BaseStream.ReadExactly(MemoryMarshal.AsBytes(array.AsSpan()));
			return array;
		}

		private void WriteBody(BinaryWriter writer)
		{
			writer.Write(_vertexCount);
			writer.Write((int)Profile);
			WriteArray(writer, _positions, _vertexCount);
			WriteArray(writer, _normals, _vertexCount);
			WriteArray(writer, _tangents, _vertexCount);
			WriteArray(writer, _colors, _vertexCount);
			WriteArray(writer, _boneBindings, _vertexCount);
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				writer.Write((byte)_uvDimensions[channel]);
				switch (_uvDimensions[channel])
				{
					case 2: WriteArray(writer, (float2[])_uvs[channel], _vertexCount); break;
					case 3: WriteArray(writer, (float3[])_uvs[channel], _vertexCount); break;
					case 4: WriteArray(writer, (float4[])_uvs[channel], _vertexCount); break;
				}
			}
			writer.Write(_submeshes.Count);
			foreach (Submesh submesh in _submeshes)
			{
				writer.Write((byte)submesh.Topology);
				writer.Write(submesh.Count);
				WriteArray(writer, submesh.RawIndicies, submesh.IndexCount);
			}
			writer.Write(_bones.Count);
			foreach (MeshBone bone in _bones)
			{
				writer.Write(bone.Name ?? "");
				WriteArray(writer, new[] { bone.BindPose }, 1);
			}
			writer.Write(_blendShapes.Count);
			foreach (BlendShape blendShape in _blendShapes)
			{
				writer.Write(blendShape.Name ?? "");
				writer.Write(blendShape.HasNormals);
				writer.Write(blendShape.HasTangents);
				writer.Write(blendShape.FrameCount);
				foreach (BlendShapeFrame frame in blendShape.Frames)
				{
					writer.Write(frame.Weight);
					WriteArray(writer, frame.RawPositions, _vertexCount);
					WriteArray(writer, frame.RawNormals, _vertexCount);
					WriteArray(writer, frame.RawTangents, _vertexCount);
				}
			}
		}

		private void Decode(Stream stream)
		{
			byte[] header = new byte[MAGIC.Length + 2];
			stream.ReadExactly(header);
			if (!header.AsSpan(0, MAGIC.Length).SequenceEqual(MAGIC))
			{
				throw new InvalidDataException("Not a MeshX file");
			}
			if (header[MAGIC.Length] != FORMAT_VERSION)
			{
				throw new InvalidDataException("Unsupported MeshX format version: " + header[MAGIC.Length]);
			}
			Encoding encoding = (Encoding)header[MAGIC.Length + 1];
			Stream body = encoding switch
			{
				Encoding.Plain => stream,
				Encoding.LZ4 => LZ4Stream.Decode(stream, leaveOpen: true),
				Encoding.Brotli or Encoding.Compressed => new BrotliStream(stream, CompressionMode.Decompress, leaveOpen: true),
				_ => throw new InvalidDataException("Unknown MeshX encoding: " + encoding)
			};
			using BinaryReader reader = new BinaryReader(body, System.Text.Encoding.UTF8, leaveOpen: encoding == Encoding.Plain);
			int count = reader.ReadInt32();
			Profile = (ColorProfile)reader.ReadInt32();
			_vertexCount = _capacity = count;
			_positions = ReadArray<float3>(reader, count) ?? new float3[count];
			_normals = ReadArray<float3>(reader, count);
			_tangents = ReadArray<float4>(reader, count);
			_colors = ReadArray<color>(reader, count);
			_boneBindings = ReadArray<BoneBinding>(reader, count);
			for (int channel = 0; channel < UV_CHANNEL_COUNT; channel++)
			{
				_uvDimensions[channel] = reader.ReadByte();
				_uvs[channel] = _uvDimensions[channel] switch
				{
					2 => ReadArray<float2>(reader, count),
					3 => ReadArray<float3>(reader, count),
					4 => ReadArray<float4>(reader, count),
					_ => null
				};
			}
			int submeshCount = reader.ReadInt32();
			for (int s = 0; s < submeshCount; s++)
			{
				Submesh submesh = AddSubmesh((SubmeshTopology)reader.ReadByte());
				submesh.SetCount(reader.ReadInt32());
				int[] indicies = ReadArray<int>(reader, submesh.IndexCount);
				Array.Copy(indicies, submesh.RawIndicies, indicies.Length);
			}
			int boneCount = reader.ReadInt32();
			for (int b = 0; b < boneCount; b++)
			{
				AddBone(reader.ReadString()).BindPose = ReadArray<float4x4>(reader, 1)[0];
			}
			int blendShapeCount = reader.ReadInt32();
			for (int b = 0; b < blendShapeCount; b++)
			{
				BlendShape blendShape = AddBlendShape(reader.ReadString());
				blendShape.HasNormals = reader.ReadBoolean();
				blendShape.HasTangents = reader.ReadBoolean();
				int frames = reader.ReadInt32();
				for (int f = 0; f < frames; f++)
				{
					BlendShapeFrame frame = blendShape.AddFrame(reader.ReadSingle());
					Array.Copy(ReadArray<float3>(reader, count), frame.RawPositions, count);
					float3[] normals = ReadArray<float3>(reader, count);
					float3[] tangents = ReadArray<float3>(reader, count);
					if (normals != null) Array.Copy(normals, frame.RawNormals, count);
					if (tangents != null) Array.Copy(tangents, frame.RawTangents, count);
				}
			}
		}
	}
}
