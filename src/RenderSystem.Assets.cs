using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The renderer's side of the engine's assets: the registries of the assets the renderer holds,
/// the updates sent to it and the answers it gives. Without a renderer the registries are null,
/// and assets then complete their uploads at once.
/// </summary>
public partial class RenderSystem
{
	private readonly RenderAssetManager<Mesh> meshes = new RenderAssetManager<Mesh>();

	private readonly RenderAssetManager<Texture2D> texture2Ds = new RenderAssetManager<Texture2D>();

	private readonly RenderAssetManager<Texture3D> texture3Ds = new RenderAssetManager<Texture3D>();

	private readonly RenderAssetManager<Cubemap> cubemaps = new RenderAssetManager<Cubemap>();

	private readonly RenderAssetManager<Shader> shaders = new RenderAssetManager<Shader>();

	private readonly RenderAssetManager<VideoTexture> videoTextures = new RenderAssetManager<VideoTexture>();

	private readonly RenderAssetManager<DesktopTexture> desktopTextures = new RenderAssetManager<DesktopTexture>();

	private readonly RenderAssetManager<GaussianSplat> gaussianSplats = new RenderAssetManager<GaussianSplat>();

	private readonly RenderAssetManager<PointRenderBuffer> pointBuffers = new RenderAssetManager<PointRenderBuffer>();

	private readonly RenderAssetManager<TrailsRenderBuffer> trailBuffers = new RenderAssetManager<TrailsRenderBuffer>();

	private readonly RenderTextureManager renderTextures = new RenderTextureManager();

	private RenderMaterialManager materials;

	private readonly GloballyMappedRenderables<IGloballyMappedRenderableComponent> lightBuffers = new GloballyMappedRenderables<IGloballyMappedRenderableComponent>();

	private HashSet<TextureFormat> supportedTextureFormats;

	public RenderAssetManager<Mesh> Meshes => HasRenderer ? meshes : null;

	public RenderAssetManager<Texture2D> Texture2Ds => HasRenderer ? texture2Ds : null;

	public RenderAssetManager<Texture3D> Texture3Ds => HasRenderer ? texture3Ds : null;

	public RenderAssetManager<Cubemap> Cubemaps => HasRenderer ? cubemaps : null;

	public RenderAssetManager<Shader> Shaders => HasRenderer ? shaders : null;

	public RenderAssetManager<VideoTexture> VideoTextures => HasRenderer ? videoTextures : null;

	public RenderAssetManager<DesktopTexture> DesktopTextures => HasRenderer ? desktopTextures : null;

	public RenderAssetManager<GaussianSplat> GaussianSplats => HasRenderer ? gaussianSplats : null;

	public RenderAssetManager<PointRenderBuffer> PointBuffers => HasRenderer ? pointBuffers : null;

	public RenderAssetManager<TrailsRenderBuffer> TrailBuffers => HasRenderer ? trailBuffers : null;

	public RenderTextureManager RenderTextures => HasRenderer ? renderTextures : null;

	public RenderMaterialManager Materials
	{
		get
		{
			if (!HasRenderer)
			{
				return null;
			}
			lock (meshes)
			{
				return materials ??= new RenderMaterialManager(this);
			}
		}
	}

	public GloballyMappedRenderables<IGloballyMappedRenderableComponent> LightBuffers => lightBuffers;

	/// <summary>
	/// Whether texture rows on the GPU are padded to power of two byte sizes, as the renderer told.
	/// </summary>
	public bool IsGPUTexturePOTByteAligned { get; private set; }

	/// <summary>
	/// The largest texture side the renderer takes; 0 while it has not told.
	/// </summary>
	public int MaxTextureSize { get; private set; }

	/// <summary>
	/// Material colors go to the renderer in linear space.
	/// </summary>
	public ColorProfile MaterialColorProfile => ColorProfile.Linear;

	/// <summary>
	/// Whether the renderer takes textures of the format. Before it told its formats, and without a
	/// renderer, every format the engine can hold is taken.
	/// </summary>
	public bool SupportsTextureFormat(TextureFormat format)
	{
		HashSet<TextureFormat> formats = supportedTextureFormats;
		return formats == null || formats.Contains(format);
	}

	/// <summary>
	/// The format itself when the renderer takes it, else the closest one it takes.
	/// </summary>
	public TextureFormat EnsureCompatibleFormat(TextureFormat format)
	{
		if (SupportsTextureFormat(format))
		{
			return format;
		}
		TextureFormat? compatible = format.FindCompatibleFormat(SupportsTextureFormat);
		if (!compatible.HasValue)
		{
			throw new System.InvalidOperationException($"The renderer supports no format compatible with {format}");
		}
		return compatible.Value;
	}

	public void SendAssetUpdate(AssetCommand command)
	{
		Engine.CountAssetUpdate(command);
		SendCommand(command, isBackground: true);
	}

	public void SendMaterialUpdate(MaterialsUpdateBatch batch)
	{
		Engine.CountMaterialUpdates(batch);
		SendCommand(batch, isBackground: true);
	}

	public void SendMaterialPropertyIdRequest(MaterialPropertyIdRequest request)
	{
		SendCommand(request, isBackground: true);
	}

	/// <summary>
	/// Gives back a shared memory block the renderer no longer reads.
	/// </summary>
	public void Free<T>(ISharedMemoryBlock<T> block) where T : unmanaged
	{
		((SharedMemoryBlockLease)block).Dispose();
	}

	/// <summary>
	/// Hands an answer of the renderer to the asset it is about. Returns whether the command was
	/// such an answer; the renderer's start answer is only read for its capabilities.
	/// </summary>
	internal bool HandleAssetCommand(RendererCommand command)
	{
		switch (command)
		{
			case RendererInitResult init:
				MaxTextureSize = init.maxTextureSize;
				IsGPUTexturePOTByteAligned = init.isGPUTexturePOTByteAligned;
				supportedTextureFormats = init.supportedTextureFormats == null ? null : new HashSet<TextureFormat>(init.supportedTextureFormats);
				return false;
			case MeshUploadResult result:
				meshes.TryGet(result)?.HandleResult(result);
				return true;
			case ShaderUploadResult result:
				shaders.TryGet(result)?.HandleResult(result);
				return true;
			case SetTexture2DResult result:
				texture2Ds.TryGet(result)?.HandleResult(result);
				return true;
			case SetTexture3DResult result:
				texture3Ds.TryGet(result)?.HandleResult(result);
				return true;
			case SetCubemapResult result:
				cubemaps.TryGet(result)?.HandleResult(result);
				return true;
			case RenderTextureResult result:
				renderTextures.TryGet(result)?.HandleResult(result);
				return true;
			case DesktopTexturePropertiesUpdate update:
				desktopTextures.TryGet(update)?.HandlePropertiesUpdate(update);
				return true;
			case VideoTextureReady ready:
				videoTextures.TryGet(ready)?.HandleVideoReady(ready);
				return true;
			case VideoTextureChanged changed:
				videoTextures.TryGet(changed)?.HandleTextureChanged(changed);
				return true;
			case VideoTextureClockErrorState error:
				videoTextures.TryGet(error)?.HandleClockError(error);
				return true;
			case GaussianSplatResult result:
				gaussianSplats.TryGet(result)?.HandleResult(result);
				return true;
			case PointRenderBufferConsumed consumed:
				pointBuffers.TryGet(consumed)?.HandleBuffersConsumed();
				return true;
			case TrailRenderBufferConsumed consumed:
				trailBuffers.TryGet(consumed)?.HandleBuffersConsumed();
				return true;
			case MaterialPropertyIdResult result:
				Materials?.HandlePropertyInitResult(result);
				return true;
			case MaterialsUpdateBatchResult result:
				Materials?.HandleMaterialUpdateBatchResult(result);
				return true;
			default:
				return false;
		}
	}
}
