/*
 * Packs a mesh into one renderer memory block in two passes over a single layout. The first pass
 * totals the bytes for positions, each vertex stream the hint enables, the submeshes' 4-byte
 * indices, 64-byte bone bind poses and per-frame blend shape deltas, and the block is reallocated
 * only when that total changes. It then records counts and each submesh's index range on the
 * buffer. The second pass writes every part through Write in the same order, so both passes must
 * stay in step.
 */
using System;
using System.Runtime.InteropServices;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Lays a mesh out in one shared memory block for the renderer: the vertex streams the upload hint
/// flags (positions, normals, tangents, colors, UV channels, bone bindings), then every submesh's
/// indices, the bones' bind poses and the blend shape frames' position deltas.
/// </summary>
public static class MeshBufferGenerator
{
	public static void UpdateMeshBufferData(MeshX mesh, MeshBuffer buffer, RenderSystem renderSystem, ColorProfile profile, ref MeshUploadHint hint, MeshMetadata metadata, BoundingBox bounds, object owner)
	{
		int vertexCount = mesh.VertexCount;
		// Positions are always sent, at 12 bytes per vertex; for example, 100 vertices give 1200
		// bytes before any optional stream is added.
		int size = vertexCount * 12;
		if (hint[MeshUploadHint.Flag.Normals])
		{
			size += vertexCount * 12;
		}
		if (hint[MeshUploadHint.Flag.Tangents])
		{
			size += vertexCount * 16;
		}
		if (hint[MeshUploadHint.Flag.Colors])
		{
			size += vertexCount * 16;
		}
		for (int channel = 0; channel < 4; channel++)
		{
			if (hint[MeshUploadHint.Flag.UV0 + channel])
			{
				// UV bytes scale with the channel's dimension: a 2D channel on 100 vertices adds
				// 100*4*2 = 800 bytes.
				size += vertexCount * 4 * mesh.GetUV_Dimension(channel);
			}
		}
		bool bones = hint[MeshUploadHint.Flag.BoneWeights];
		if (bones)
		{
			size += vertexCount * Marshal.SizeOf<BoneBinding>();
		}
		int indexStart = size;
		foreach (Submesh submesh in mesh.Submeshes)
		{
			size += submesh.IndexCount * 4;
		}
		size += mesh.BoneCount * 64;
		int blendshapeFrames = 0;
		if (hint[MeshUploadHint.Flag.Blendshapes])
		{
			foreach (BlendShape blendShape in mesh.BlendShapes)
			{
				blendshapeFrames += blendShape.FrameCount;
			}
			size += blendshapeFrames * vertexCount * 12;
		}
		// An existing block is reused when its size already matches; otherwise it is freed before
		// a new one replaces it.
		if (buffer.Data == null || ((SharedMemoryBlockLease)buffer.Data).SizeBytes != size)
		{
			if (buffer.Data != null)
			{
				renderSystem.Free(buffer.Data);
			}
			buffer.Data = size > 0 ? renderSystem.AllocateBlock<byte>(size, headerContent: false, owner) : null;
		}
		buffer.vertexCount = vertexCount;
		buffer.boneWeightCount = bones ? vertexCount : 0;
		buffer.boneCount = mesh.BoneCount;
		buffer.blendshapeCount = hint[MeshUploadHint.Flag.Blendshapes] ? mesh.BlendShapeCount : 0;
		buffer.submeshes.Clear();
		// Converts the byte offset into a count of 4-byte indices: 3200 bytes of vertex data makes
		// the first submesh start at index 800.
		int start = indexStart / 4;
		foreach (Submesh submesh in mesh.Submeshes)
		{
			buffer.submeshes.Add(new SubmeshBufferDescriptor
			{
				topology = submesh.Topology,
				indexStart = start,
				indexCount = submesh.IndexCount,
				bounds = bounds
			});
			start += submesh.IndexCount;
		}
		// With a zero size there is no block, yet the counts and submesh ranges above are still
		// updated.
		if (buffer.Data == null)
		{
			return;
		}
		Span<byte> data = ((SharedMemoryBlockLease)buffer.Data).RawData;
		int offset = 0;
		Write(data, ref offset, mesh.AccessRawPositions());
		if (hint[MeshUploadHint.Flag.Normals])
		{
			Write(data, ref offset, mesh.AccessRawNormals());
		}
		if (hint[MeshUploadHint.Flag.Tangents])
		{
			Write(data, ref offset, mesh.AccessRawTangents());
		}
		if (hint[MeshUploadHint.Flag.Colors])
		{
			Span<color> colors = MemoryMarshal.Cast<byte, color>(data.Slice(offset, vertexCount * 16));
			mesh.AccessRawColors().CopyTo(colors);
			// Vertex colors are stored in the mesh's profile and given to the renderer in its own.
			if (mesh.Profile != profile)
			{
				for (int i = 0; i < colors.Length; i++)
				{
					colors[i] = Bitmap.ConvertColor(colors[i], mesh.Profile, profile);
				}
			}
			offset += vertexCount * 16;
		}
		for (int channel = 0; channel < 4; channel++)
		{
			if (!hint[MeshUploadHint.Flag.UV0 + channel])
			{
				continue;
			}
			switch (mesh.GetUV_Dimension(channel))
			{
				case 2:
					Write(data, ref offset, mesh.AccessRawUVs(channel));
					break;
				case 3:
					Write(data, ref offset, mesh.AccessRawUV3s(channel));
					break;
				case 4:
					Write(data, ref offset, mesh.AccessRawUV4s(channel));
					break;
			}
		}
		if (bones)
		{
			Write(data, ref offset, mesh.RawBoneBindings.AsSpan(0, vertexCount));
		}
		foreach (Submesh submesh in mesh.Submeshes)
		{
			Write(data, ref offset, submesh.RawIndicies.AsSpan(0, submesh.IndexCount));
		}
		foreach (MeshBone bone in mesh.Bones)
		{
			float4x4 bindPose = bone.BindPose;
			MemoryMarshal.Write(data.Slice(offset, 64), in bindPose);
			offset += 64;
		}
		if (hint[MeshUploadHint.Flag.Blendshapes])
		{
			foreach (BlendShape blendShape in mesh.BlendShapes)
			{
				foreach (BlendShapeFrame frame in blendShape.Frames)
				{
					Write(data, ref offset, frame.RawPositions.AsSpan(0, Math.Min(vertexCount, frame.RawPositions.Length)));
					// A frame with fewer positions than vertices leaves the rest of its slot
					// unwritten, so the next frame still starts vertexCount*12 bytes later; 80
					// positions on a 100-vertex mesh write 960 bytes and skip 240.
					offset += (vertexCount - Math.Min(vertexCount, frame.RawPositions.Length)) * 12;
				}
			}
		}
	}

	/// <summary>
	/// Reinterprets the values as raw bytes, copies them in at offset and advances offset by their
	/// length; a destination slice too short for them throws.
	/// </summary>
	private static void Write<T>(Span<byte> data, ref int offset, ReadOnlySpan<T> values) where T : unmanaged
	{
		ReadOnlySpan<byte> bytes = MemoryMarshal.AsBytes(values);
		bytes.CopyTo(data.Slice(offset));
		offset += bytes.Length;
	}

	/// <summary>
	/// Lets the mutable spans the mesh returns go through the read-only overload.
	/// </summary>
	private static void Write<T>(Span<byte> data, ref int offset, Span<T> values) where T : unmanaged
	{
		Write(data, ref offset, (ReadOnlySpan<T>)values);
	}
}
