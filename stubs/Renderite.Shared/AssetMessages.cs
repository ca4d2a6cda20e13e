// Stand-in for the renderer's shared library (Renderite.Shared): the messages that upload renderer
// assets (meshes, shaders, textures, render buffers, gaussian splats, video) and the renderer's
// answers to them. Each message names its asset by the id the engine registered it under.
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace Renderite.Shared
{
	/// <summary>
	/// Which parts of a mesh changed and how the renderer should keep it.
	/// </summary>
	public struct MeshUploadHint
	{
		public enum Flag
		{
			Dynamic,
			Readable,
			SyncRead,
			Geometry,
			Topology,
			MetadataChanged,
			StructureChangeDebug,
			NoTriangleData,
			PointData,
			STREAM,
			UploadStarted,
			Uploaded,
			Positions,
			Normals,
			Tangents,
			Colors,
			UV0,
			UV1,
			UV2,
			UV3,
			BoneWeights,
			Blendshapes
		}

		public uint flags;

		public bool this[Flag flag]
		{
			readonly get => (flags & (1u << (int)flag)) != 0;
			set
			{
				if (value)
				{
					flags |= 1u << (int)flag;
				}
				else
				{
					flags &= ~(1u << (int)flag);
				}
			}
		}

		public void SetAll(bool state)
		{
			flags = state ? uint.MaxValue : 0u;
		}

		public override readonly string ToString()
		{
			List<string> set = new List<string>();
			foreach (Flag flag in Enum.GetValues<Flag>())
			{
				if (this[flag])
				{
					set.Add(flag.ToString());
				}
			}
			return "MeshUploadHint: " + string.Join(", ", set);
		}
	}

	/// <summary>
	/// Layout of a mesh in one shared memory block, as the engine fills it: counts of each part and
	/// the submeshes. The same layout goes to the renderer with the upload.
	/// </summary>
	public class MeshBuffer
	{
		/// <summary>
		/// The block holding the mesh data, or null when the mesh has none.
		/// </summary>
		public ISharedMemoryBlock<byte> Data;

		public int vertexCount;
		public int boneWeightCount;
		public int boneCount;
		public int blendshapeCount;
		public List<SubmeshBufferDescriptor> submeshes = new List<SubmeshBufferDescriptor>();

		public void FillMeshBufferDefinition(MeshUploadData data)
		{
			data.vertexCount = vertexCount;
			data.boneWeightCount = boneWeightCount;
			data.boneCount = boneCount;
			data.blendshapeCount = blendshapeCount;
			data.submeshes = new List<SubmeshBufferDescriptor>(submeshes);
		}
	}

	/// <summary>
	/// One submesh of a mesh buffer: its topology and where its indices start.
	/// </summary>
	public struct SubmeshBufferDescriptor
	{
		public SubmeshTopology topology;
		public int indexStart;
		public int indexCount;
		public RenderBoundingBox bounds;
	}

	/// <summary>
	/// A block of shared memory the renderer can read through its descriptor.
	/// </summary>
	public interface ISharedMemoryBlock<T> where T : unmanaged
	{
		SharedMemoryBufferDescriptor<T> Descriptor { get; }
	}

	public class MeshUploadData : AssetCommand
	{
		public bool highPriority;
		public MeshUploadHint uploadHint;
		public RenderBoundingBox bounds;
		public SharedMemoryBufferDescriptor<byte> buffer;
		public int vertexCount;
		public int boneWeightCount;
		public int boneCount;
		public int blendshapeCount;
		public List<SubmeshBufferDescriptor> submeshes;
	}

	public class MeshUploadResult : AssetCommand
	{
		public bool instanceChanged;
	}

	public class MeshUnload : AssetCommand
	{
	}

	public class ShaderUpload : AssetCommand
	{
		/// <summary>
		/// The compiled shader bundle file.
		/// </summary>
		public string file;
	}

	public class ShaderUploadResult : AssetCommand
	{
		public bool instanceChanged;
	}

	public class ShaderUnload : AssetCommand
	{
	}

	/// <summary>
	/// Which part of a 2D texture to upload (all of it when region is null), and whether the
	/// renderer keeps it readable.
	/// </summary>
	public struct TextureUploadHint
	{
		public RenderIntRect? region;
		public bool readable;

		/// <summary>
		/// A region is set but covers no pixels, so there is nothing to upload.
		/// </summary>
		public readonly bool IsEmptyRegion => region is RenderIntRect r && (r.width <= 0 || r.height <= 0);
	}

	public class SetTexture2DFormat : AssetCommand
	{
		public int width;
		public int height;
		public int mipmapCount;
		public TextureFormat format;
		public ColorProfile profile;
	}

	public class SetTexture2DProperties : AssetCommand
	{
		public TextureFilterMode filterMode;
		public int anisoLevel;
		public TextureWrapMode wrapU;
		public TextureWrapMode wrapV;
		public float mipmapBias;
		public bool applyImmediatelly;
	}

	/// <summary>
	/// Texture pixels: mipStarts holds the byte start of each mip level in data, from startMipLevel.
	/// </summary>
	public class SetTexture2DData : AssetCommand
	{
		public TextureUploadHint hint;
		public int startMipLevel;
		public bool flipY;
		public List<RenderVector2i> mipMapSizes;
		public List<int> mipStarts;
		public SharedMemoryBufferDescriptor<byte> data;
	}

	public class SetTexture2DResult : AssetCommand
	{
		public TextureUpdateResultType type;
		public bool instanceChanged;
	}

	public class UnloadTexture2D : AssetCommand
	{
	}

	public struct Texture3DUploadHint
	{
		public bool readable;
	}

	public class SetTexture3DFormat : AssetCommand
	{
		public const int MAX_SIZE = 2048;

		public int width;
		public int height;
		public int depth;
		public int mipmapCount;
		public TextureFormat format;
		public ColorProfile profile;

		/// <summary>
		/// Throws when the size or mip count cannot make a 3D texture.
		/// </summary>
		public void Validate()
		{
			if (width <= 0 || height <= 0 || depth <= 0)
			{
				throw new ArgumentException($"Invalid 3D texture size: {width}x{height}x{depth}");
			}
			if (width > MAX_SIZE || height > MAX_SIZE || depth > MAX_SIZE)
			{
				throw new ArgumentException($"3D texture size {width}x{height}x{depth} is over the maximum of {MAX_SIZE}");
			}
			if (mipmapCount < 1)
			{
				throw new ArgumentException("3D texture needs at least one mip level, got " + mipmapCount);
			}
		}
	}

	public class SetTexture3DProperties : AssetCommand
	{
		public TextureFilterMode filterMode;
		public int anisoLevel;
		public TextureWrapMode wrapU;
		public TextureWrapMode wrapV;
		public TextureWrapMode wrapW;
		public bool applyImmediatelly;
	}

	public class SetTexture3DData : AssetCommand
	{
		public Texture3DUploadHint hint;
		public SharedMemoryBufferDescriptor<byte> data;
	}

	public class SetTexture3DResult : AssetCommand
	{
		public TextureUpdateResultType type;
		public bool instanceChanged;
	}

	public class UnloadTexture3D : AssetCommand
	{
	}

	public class SetCubemapFormat : AssetCommand
	{
		public int size;
		public int mipmapCount;
		public TextureFormat format;
		public ColorProfile profile;
	}

	public class SetCubemapProperties : AssetCommand
	{
		public TextureFilterMode filterMode;
		public int anisoLevel;
		public float mipmapBias;
		public bool applyImmediatelly;
	}

	/// <summary>
	/// Cubemap pixels: mipStarts holds, per face, the byte start of each mip level in data.
	/// </summary>
	public class SetCubemapData : AssetCommand
	{
		public int startMipLevel;
		public bool flipY;
		public List<RenderVector2i> mipMapSizes;
		public List<List<int>> mipStarts;
		public SharedMemoryBufferDescriptor<byte> data;
	}

	public class SetCubemapResult : AssetCommand
	{
		public TextureUpdateResultType type;
		public bool instanceChanged;
	}

	public class UnloadCubemap : AssetCommand
	{
	}

	public class SetRenderTextureFormat : AssetCommand
	{
		public RenderVector2i size;
		public int depth;
		public TextureFilterMode filterMode;
		public int anisoLevel;
		public TextureWrapMode wrapU;
		public TextureWrapMode wrapV;
	}

	public class RenderTextureResult : AssetCommand
	{
		public bool instanceChanged;
	}

	public class UnloadRenderTexture : AssetCommand
	{
	}

	public class SetDesktopTextureProperties : AssetCommand
	{
		public int displayIndex;
	}

	/// <summary>
	/// The size of the display a desktop texture shows; zero when there is no such display.
	/// </summary>
	public class DesktopTexturePropertiesUpdate : AssetCommand
	{
		public RenderVector2i size;
	}

	public class UnloadDesktopTexture : AssetCommand
	{
	}

	public class VideoTextureLoad : AssetCommand
	{
		public string source;
		public string additionalSource;
		public string overrideEngine;
		public string mimeType;
		public int audioSystemSampleRate;
	}

	public class VideoTextureProperties : AssetCommand
	{
		public TextureFilterMode filterMode;
		public int anisoLevel;
		public TextureWrapMode wrapU;
		public TextureWrapMode wrapV;
	}

	public class VideoTextureUpdate : AssetCommand
	{
		public bool play;
		public bool loop;
		public double position;
	}

	/// <summary>
	/// Asks the renderer to write the decoded samples of an audio track into the named queue.
	/// </summary>
	public class VideoTextureStartAudioTrack : AssetCommand
	{
		public int audioTrackIndex;
		public string queueName;
		public int queueCapacity;
	}

	public class VideoAudioTrack
	{
		public int index;
		public int channelCount;
		public int sampleRate;
		public string name;
		public string languageCode;
	}

	public class VideoTextureReady : AssetCommand
	{
		public double length;
		public RenderVector2i size;
		public string playbackEngine;
		public bool hasAlpha;
		public List<VideoAudioTrack> audioTracks;
		public bool instanceChanged;
	}

	public class VideoTextureChanged : AssetCommand
	{
	}

	public class VideoTextureClockErrorState : AssetCommand
	{
		public float currentClockError;
	}

	public class UnloadVideoTexture : AssetCommand
	{
	}

	public class GaussianSplatUploadRaw : AssetCommand
	{
		public int splatCount;
		public RenderBoundingBox bounds;
		public SharedMemoryBufferDescriptor<byte> positionsBuffer;
		public SharedMemoryBufferDescriptor<byte> rotationsBuffer;
		public SharedMemoryBufferDescriptor<byte> scalesBuffer;
		public SharedMemoryBufferDescriptor<byte> colorsBuffer;
		public SharedMemoryBufferDescriptor<byte> alphasBuffer;
	}

	public class GaussianSplatUploadEncoded : AssetCommand
	{
		public int splatCount;
		public RenderBoundingBox bounds;
		public GaussianVectorFormat positionsFormat;
		public GaussianRotationFormat rotationsFormat;
		public GaussianVectorFormat scalesFormat;
		public GaussianColorFormat colorsFormat;
		public GaussianSHFormat shFormat;
		/// <summary>
		/// Byte offset of the cluster indices in shBuffer, or -1 when the format has none.
		/// </summary>
		public int shIndexesOffset;
		public int chunkCount;
		public SharedMemoryBufferDescriptor<byte> positionsBuffer;
		public SharedMemoryBufferDescriptor<byte> rotationsBuffer;
		public SharedMemoryBufferDescriptor<byte> scalesBuffer;
		public SharedMemoryBufferDescriptor<byte> colorsBuffer;
		public SharedMemoryBufferDescriptor<byte> shBuffer;
		public SharedMemoryBufferDescriptor<byte> chunksBuffer;
		public int texture2DtextureAssetId;
	}

	public class GaussianSplatResult : AssetCommand
	{
		public bool instanceChanged;
	}

	public class UnloadGaussianSplat : AssetCommand
	{
	}

	/// <summary>
	/// New contents of a render buffer: one shared memory block, read by the renderer until it
	/// answers that the buffer was consumed.
	/// </summary>
	public abstract class RenderBufferUpload : AssetCommand
	{
		public SharedMemoryBufferDescriptor<byte> buffer;
	}

	/// <summary>
	/// Points (particles): count of them and the byte offset of each of their arrays in the buffer.
	/// </summary>
	public class PointRenderBufferUpload : RenderBufferUpload
	{
		public int count;
		public RenderVector2i frameGridSize;
		public int positionsOffset;
		public int rotationsOffset;
		public int sizesOffset;
		public int colorsOffset;
		public int frameIndexesOffset;
	}

	/// <summary>
	/// Trails: count of trails and of points, and the byte offset of each of their arrays.
	/// </summary>
	public class TrailRenderBufferUpload : RenderBufferUpload
	{
		public int trailsCount;
		public int trailPointCount;
		public int trailsOffset;
		public int positionsOffset;
		public int colorsOffset;
		public int sizesOffset;
	}

	public class PointRenderBufferConsumed : AssetCommand
	{
	}

	public class TrailRenderBufferConsumed : AssetCommand
	{
	}
}
