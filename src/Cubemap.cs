/*
 * Keeps a six-face cube texture on the CPU side and mirrors it to the renderer through asset
 * update messages. BitmapCube data comes from files via DecodeFile or from callers via
 * SetFromBitmapCube, and UpdateData records its size, mip count, format and profile.
 * InitializeTexture, UploadTextureData and UpdateTextureProperties each send a format, data or
 * properties message after arming a mask of expected result types and a callback. HandleResult
 * clears mask bits as renderer results arrive and fires the callback once the mask reaches zero.
 * When Manager is null no renderer is attached, so these methods complete immediately without
 * sending anything.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class Cubemap : Texture<Cubemap, CubemapVariantDescriptor, global::Elements.Assets.CubemapVariantDescriptor, CubemapMetadata, BitmapCube>
{
	/// <summary>
	/// Owned pixel data; replacing or clearing it through Data disposes the previous buffer.
	/// </summary>
	private BitmapCube _data;

	/// <summary>
	/// Collects whether any renderer result reported a new instance since the last callback; it is
	/// reset when the callback fires.
	/// </summary>
	private bool _instanceChanged;

	/// <summary>
	/// Mask of TextureUpdateResultType bits still awaited, kept as an int so Interlocked.And can
	/// update it.
	/// </summary>
	private int _fireOnIntegratedResultTypeFlags;

	/// <summary>
	/// Callback for the pending operation, taken and cleared atomically so it runs at most once.
	/// </summary>
	private AssetIntegrated _assetIntegrated;

	public BitmapCube Data
	{
		get
		{
			return _data;
		}
		set
		{
			// Assigning the same reference does nothing, so a buffer still in use is not disposed.
			if (_data == value)
			{
				return;
			}
			// Null is allowed for clearing, but a bitmap whose buffer no longer exists is
			// rejected.
			if (value != null && !value.BufferExists)
			{
				throw new InvalidOperationException("Trying to assign texture with missing buffer: " + value);
			}
			// The old buffer is disposed before the swap, so any other holder of the previous
			// BitmapCube loses its pixel data.
			_data?.Buffer?.Dispose();
			_data = value;
		}
	}

	public int2 Size { get; private set; }

	public int MipMapCount { get; private set; }

	public CubemapMetadata CubemapMetadata => base.VariantManager.Metadata as CubemapMetadata;

	protected override RenderAssetManager<Cubemap> Manager => base.RenderSystem.Cubemaps;

	private TextureUpdateResultType FireIntegratedOnResultType
	{
		get
		{
			return (TextureUpdateResultType)_fireOnIntegratedResultTypeFlags;
		}
		set
		{
			_fireOnIntegratedResultTypeFlags = (int)value;
		}
	}

	public void HandleResult(SetCubemapResult result)
	{
		_instanceChanged |= result.instanceChanged;
		// Interlocked.And returns the previous mask, and the callback fires only when that mask
		// was exactly this result's bit and nothing is left. With FormatSet|DataUpload armed, a
		// FormatSet result leaves DataUpload pending; the later DataUpload result sees previous ==
		// DataUpload and fires.
		if (Interlocked.And(ref _fireOnIntegratedResultTypeFlags, ~(int)result.type) == (int)result.type && _fireOnIntegratedResultTypeFlags == 0)
		{
			// The flag is read and reset in one step, so each callback sees only instance changes
			// since the previous firing.
			bool value = Interlocked.Exchange(ref _instanceChanged, value: false);
			Interlocked.Exchange(ref _assetIntegrated, null)?.Invoke(value);
		}
	}

	/// <summary>
	/// Prefers in-memory data; otherwise it decodes File synchronously on every call without
	/// caching the result.
	/// </summary>
	public BitmapCube GetTextureData()
	{
		if (Data != null)
		{
			return Data;
		}
		if (File != null)
		{
			return DecodeFile(File);
		}
		return null;
	}

	/// <summary>
	/// Decodes the original asset from its URL when there is one, without storing the result in
	/// Data.
	/// </summary>
	public async Task<BitmapCube> GetOriginalTextureData()
	{
		if (AssetURL != null)
		{
			await default(ToBackground);
			string file = await AssetManager.GatherAssetFile(AssetURL);
			await default(ToBackground);
			if (file == null)
			{
				return null;
			}
			return DecodeFile(file);
		}
		if (Data != null)
		{
			return Data;
		}
		return null;
	}

	public void SetFromBitmapCube(BitmapCube cubemap, TextureFilterMode filterMode, int aniso, AssetIntegrated onLoaded)
	{
		// Goes through the Data setter, which validates the new buffer and disposes the previous
		// one.
		Data = cubemap;
		// A null variant makes UpdateData take the profile from the cubemap itself.
		UpdateData(null, Data);
		if (Manager != null)
		{
			SetCubemapProperties setCubemapProperties = new SetCubemapProperties();
			setCubemapProperties.assetId = base.AssetId;
			setCubemapProperties.filterMode = filterMode;
			setCubemapProperties.anisoLevel = aniso;
			setCubemapProperties.mipmapBias = 0f;
			setCubemapProperties.applyImmediatelly = false;
			base.RenderSystem.SendAssetUpdate(setCubemapProperties);
			SetCubemapFormat setCubemapFormat = new SetCubemapFormat();
			setCubemapFormat.assetId = base.AssetId;
			setCubemapFormat.size = cubemap.Size.x;
			setCubemapFormat.mipmapCount = cubemap.MipMapLevels;
			setCubemapFormat.format = cubemap.Format;
			setCubemapFormat.profile = cubemap.Profile;
			// Both the format and the data results must arrive before onLoaded runs, and the mask
			// and callback are set before either message is sent so an early result is not lost.
			FireIntegratedOnResultType = TextureUpdateResultType.FormatSet | TextureUpdateResultType.DataUpload;
			_assetIntegrated = onLoaded;
			base.RenderSystem.SendAssetUpdate(setCubemapFormat);
			SetCubemapData setCubemapData = new SetCubemapData();
			setCubemapData.assetId = base.AssetId;
			setCubemapData.startMipLevel = 0;
			// Upload starts at mip 0, covering the whole chain.
			AssignUploadLayout(Data, setCubemapData);
			base.RenderSystem.SendAssetUpdate(setCubemapData);
		}
		else
		{
			// Without a renderer the callback runs at once, reporting no instance change.
			onLoaded(false);
		}
	}

	protected override BitmapCube DecodeFile(string file, CubemapVariantDescriptor variant, bool forceMips, bool loadingOriginal, bool sharedMemory)
	{
		// Shared memory is used only when a renderer is attached to read it.
		if (Manager == null)
		{
			sharedMemory = false;
		}
		// A null variant keeps the previously recorded ActualLoadedVariant.
		ActualLoadedVariant = variant?.VariantIdentifier ?? ActualLoadedVariant;
		BitmapCube bitmapCube = BitmapCube.Load(file, sharedMemory ? base.RenderSystem : null);
		// The HDR-to-sRGB conversion applies only when loading the original file for an sRGB
		// variant.
		if (variant != null && variant.Profile == ColorProfile.sRGB && loadingOriginal)
		{
			bitmapCube.ConvertHDRToHDRsRGB();
		}
		return bitmapCube;
	}

	protected override bool UpdateData(CubemapVariantDescriptor variant, BitmapCube cubemap, int? overrideMips = null)
	{
		Size = cubemap.Size;
		MipMapCount = overrideMips ?? cubemap.MipMapLevels;
		base.Format = cubemap.Format;
		base.Profile = variant?.Profile ?? cubemap.Profile;
		// Returns false in every case.
		return false;
	}

	protected override Texture<Cubemap, CubemapVariantDescriptor, global::Elements.Assets.CubemapVariantDescriptor, CubemapMetadata, BitmapCube>.DecodeFormat GetDecodeFormat(BitmapCube bitmap, CubemapVariantDescriptor descriptor)
	{
		Texture<Cubemap, CubemapVariantDescriptor, global::Elements.Assets.CubemapVariantDescriptor, CubemapMetadata, BitmapCube>.DecodeFormat result = default(Texture<Cubemap, CubemapVariantDescriptor, global::Elements.Assets.CubemapVariantDescriptor, CubemapMetadata, BitmapCube>.DecodeFormat);
		result.miplevels = bitmap.MipMapLevels;
		result.format = bitmap.Format;
		result.dimensions = bitmap.Size;
		// For the original asset the bitmap's own profile wins; otherwise the descriptor's profile
		// is used, falling back to the bitmap's when there is no descriptor.
		result.profile = ((descriptor != null && descriptor.OriginalAsset) ? bitmap.Profile : (descriptor?.Profile ?? bitmap.Profile));
		return result;
	}

	protected override Texture<Cubemap, CubemapVariantDescriptor, global::Elements.Assets.CubemapVariantDescriptor, CubemapMetadata, BitmapCube>.DecodeFormat GetDecodeFormat(CubemapVariantDescriptor variant)
	{
		return new Texture<Cubemap, CubemapVariantDescriptor, global::Elements.Assets.CubemapVariantDescriptor, CubemapMetadata, BitmapCube>.DecodeFormat
		{
			// Cube faces are square, so Size serves as both width and height, with depth 0.
			miplevels = variant.MipMapCount,
			format = variant.TextureCompression.ToFormat(CubemapMetadata, IsThreeChannelSupported, ColorProfile.sRGB),
			dimensions = new int3(variant.Size, variant.Size, 0),
			profile = variant.Profile
		};
	}

	protected override CubemapVariantDescriptor UpdateVariantFromAlternate(CubemapVariantDescriptor current, global::Elements.Assets.CubemapVariantDescriptor alternate)
	{
		// Takes the compression type and quality from the alternate and everything else from
		// current, with fixedSize false.
		return new CubemapVariantDescriptor(current.FilterMode, current.AnisotropicLevel, current.MipMapBias, alternate.TextureCompression, alternate.CompressionQuality, current.Size, current.MipMaps, current.Profile, current.ColorPreprocess, current.AlphaPreprocess, fixedSize: false);
	}

	protected override CubemapVariantDescriptor GetOriginalVersionVariant(CubemapVariantDescriptor current)
	{
		// Leaves out size, mips and compression so the descriptor refers to the original asset.
		return new CubemapVariantDescriptor(current.FilterMode, current.AnisotropicLevel, current.MipMapBias, current.Profile, current.ColorPreprocess, current.AlphaPreprocess);
	}

	protected override async Task InitializeTexture(CubemapVariantDescriptor variant, Texture<Cubemap, CubemapVariantDescriptor, global::Elements.Assets.CubemapVariantDescriptor, CubemapMetadata, BitmapCube>.DecodeFormat decodeFormat)
	{
		TaskCompletionSource<bool> source = new TaskCompletionSource<bool>();
		if (Manager != null)
		{
			SetCubemapProperties setCubemapProperties = new SetCubemapProperties();
			setCubemapProperties.assetId = base.AssetId;
			setCubemapProperties.filterMode = variant.FilterMode;
			setCubemapProperties.anisoLevel = variant.AnisotropicLevel;
			setCubemapProperties.mipmapBias = variant.MipMapBias;
			setCubemapProperties.applyImmediatelly = false;
			base.RenderSystem.SendAssetUpdate(setCubemapProperties);
			SetCubemapFormat setCubemapFormat = new SetCubemapFormat();
			setCubemapFormat.assetId = base.AssetId;
			setCubemapFormat.size = decodeFormat.dimensions.x;
			setCubemapFormat.mipmapCount = decodeFormat.miplevels;
			setCubemapFormat.format = decodeFormat.format;
			setCubemapFormat.profile = decodeFormat.profile;
			// Only FormatSet is awaited here; the data arrives later through UploadTextureData.
			FireIntegratedOnResultType = TextureUpdateResultType.FormatSet;
			// The instance-changed flag passed by HandleResult becomes the task's result.
			_assetIntegrated = source.SetResult;
			base.RenderSystem.SendAssetUpdate(setCubemapFormat);
		}
		else
		{
			source.SetResult(result: true);
		}
		// Completes after the renderer confirms the format, or at once without a renderer.
		await source.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	protected override TaskCompletionSource<bool> UploadTextureData(BitmapCube decoded, int startMipLevel)
	{
		TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
		if (Manager != null)
		{
			SetCubemapData setCubemapData = new SetCubemapData();
			setCubemapData.assetId = base.AssetId;
			setCubemapData.startMipLevel = startMipLevel;
			// The caller waits on the returned source, which HandleResult completes when the
			// DataUpload result arrives.
			AssignUploadLayout(decoded, setCubemapData);
			FireIntegratedOnResultType = TextureUpdateResultType.DataUpload;
			_assetIntegrated = taskCompletionSource.SetResult;
			base.RenderSystem.SendAssetUpdate(setCubemapData);
		}
		else
		{
			taskCompletionSource.SetResult(result: true);
		}
		return taskCompletionSource;
	}

	protected override async Task UpdateTextureProperties(CubemapVariantDescriptor variant)
	{
		TaskCompletionSource<bool> source = new TaskCompletionSource<bool>();
		if (Manager != null)
		{
			SetCubemapProperties setCubemapProperties = new SetCubemapProperties();
			setCubemapProperties.assetId = base.AssetId;
			setCubemapProperties.filterMode = variant.FilterMode;
			setCubemapProperties.anisoLevel = variant.AnisotropicLevel;
			setCubemapProperties.mipmapBias = variant.MipMapBias;
			// Applied immediately, unlike the initial setup, which sends properties with
			// applyImmediatelly false.
			setCubemapProperties.applyImmediatelly = true;
			FireIntegratedOnResultType = TextureUpdateResultType.PropertiesSet;
			_assetIntegrated = source.SetResult;
			base.RenderSystem.SendAssetUpdate(setCubemapProperties);
		}
		else
		{
			// Without a renderer the task completes with false.
			source.SetResult(result: false);
		}
		await source.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	public override void Unload()
	{
		// The renderer is told to release its copy before local state is torn down.
		if (Manager != null)
		{
			UnloadCubemap unloadCubemap = new UnloadCubemap();
			unloadCubemap.assetId = base.AssetId;
			base.RenderSystem.SendAssetUpdate(unloadCubemap);
		}
		base.Unload();
		// Clearing Data through the setter disposes the pixel buffer.
		Data = null;
	}

	private BitmapCube DecodeFile(string file)
	{
		// Loads without the render system, unlike the override, so the bitmap is not placed in
		// shared memory.
		return BitmapCube.Load(file);
	}

	private static void AssignUploadLayout(BitmapCube cubemap, SetCubemapData data)
	{
		data.flipY = data.flipY;
		// Builds one list of mip sizes plus one list of mip start offsets per face, all pointing
		// into a single buffer.
		data.mipMapSizes = new List<RenderVector2i>();
		data.mipStarts = new List<List<int>>();
		for (int i = 0; i < 6; i++)
		{
			List<int> faceMipStarts = new List<int>();
			data.mipStarts.Add(faceMipStarts);
			for (int j = 0; j < cubemap.MipMapLevels; j++)
			{
				// Mip sizes are the same for every face, so they are recorded only for face 0:
				// with 3 mips this yields 3 sizes and 6 lists of 3 starts.
				if (i == 0)
				{
					data.mipMapSizes.Add(cubemap.MipMapSize(j));
				}
				faceMipStarts.Add(cubemap.MipStart((BitmapCube.Face)i, j));
			}
		}
		// The cast throws unless the buffer is a shared memory lease, so uploads require a
		// shared-memory-backed bitmap.
		data.data = ((SharedMemoryBlockLease<byte>)cubemap.Buffer).Descriptor;
	}
}
