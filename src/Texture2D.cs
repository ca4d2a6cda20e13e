/*
 * Keeps the engine-side state of a 2D texture whose GPU copy lives in a separate renderer. Loading
 * decodes a file into a bitmap, sends the sampling properties and the format, then the pixels
 * through shared memory, and waits for the renderer's results. Each sending method sets the bit
 * set of results it expects and the callback to run, and HandleResult, fed with the renderer's
 * replies, clears bits until the last one fires the callback once. Only one such wait is pending
 * at a time, since each new send replaces the flags and the callback. Without a renderer (Manager
 * null) every path completes at once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Engine-side 2D texture. The renderer process holds the GPU copy, and this class sends it
/// properties, format and pixels; completion is reported back through HandleResult. The pixels
/// are kept in <see cref="Data"/> only for readable variants and for textures set from a bitmap.
/// </summary>
public class Texture2D : Texture<Texture2D, Texture2DVariantDescriptor, global::Elements.Assets.Texture2DVariantDescriptor, BitmapMetadata, Bitmap2D>, ITexture2D, ITexture, IRendererAsset, IAsset
{
	private Bitmap2D _data;

	private bool _instanceChanged;

	private int _fireOnIntegratedResultTypeFlags;

	private AssetIntegrated _assetIntegrated;

	public Bitmap2D Data
	{
		get
		{
			return _data;
		}
		set
		{
			if (_data == value)
			{
				return;
			}
			// A bitmap whose buffer is gone can't be owned; null clears Data and releases the old
			// buffer.
			if (value != null && !value.BufferExists)
			{
				throw new InvalidOperationException("Trying to assign texture with missing buffer: " + value);
			}
			// The texture owns Data's buffer, so the previous one is released when replaced.
			_data?.Buffer.Dispose();
			_data = value;
		}
	}

	public int2 Size { get; private set; }

	public int MipMapCount { get; private set; }

	public BitmapMetadata BitmapMetadata => VariantManager?.Metadata as BitmapMetadata;

	protected override RenderAssetManager<Texture2D> Manager => RenderSystem.Texture2Ds;

	/// <summary>
	/// Bit set of result types the renderer still has to acknowledge before _assetIntegrated runs.
	/// </summary>
	private TextureUpdateResultType FireIntegratedOnResultType
	{
		get => (TextureUpdateResultType)_fireOnIntegratedResultTypeFlags;
		set => _fireOnIntegratedResultTypeFlags = (int)value;
	}

	/// <summary>
	/// Clears this result's bit; the callback fires once, when the last pending bit is cleared.
	/// </summary>
	public void HandleResult(SetTexture2DResult result)
	{
		// instanceChanged from any of the awaited results is remembered until the callback takes
		// it.
		_instanceChanged |= result.instanceChanged;
		// Interlocked.And returns the flags as they were before clearing, so the check below knows
		// whether this bit was the last one pending.
		int oldValue = Interlocked.And(ref _fireOnIntegratedResultTypeFlags, ~(int)result.type);
		// Example: with Format|Data pending, a Format reply leaves Data and returns, while the
		// Data reply finds its own bit as the old value and zero left, and fires. A repeated reply
		// finds the bit already clear and does nothing.
		if (_fireOnIntegratedResultTypeFlags != 0 || oldValue != (int)result.type)
		{
			return;
		}
		bool changed = Interlocked.Exchange(ref _instanceChanged, false);
		// Exchange takes the callback out before calling it, so it runs at most once even if
		// replies race.
		Interlocked.Exchange(ref _assetIntegrated, null)?.Invoke(changed);
	}

	/// <summary>
	/// Makes the texture from the bitmap, which it then owns. With a renderer the bitmap must live
	/// in shared memory, where the renderer reads it; onLoaded runs once format and pixels are in.
	/// </summary>
	public void SetFromBitmap2D(Bitmap2D bitmap, TextureUploadHint hint, TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapU, TextureWrapMode wrapV, float mipmapBias, AssetIntegrated onLoaded)
	{
		// Without a renderer any buffer is accepted.
		if (Manager != null && !(bitmap.Buffer is SharedMemoryBlockLease<byte>))
		{
			throw new ArgumentException("Bitmap Buffer must use shared memory when rendering is active");
		}
		// Data is set first, then UpdateData, with no variant, keeps the bitmap too and reads
		// size, mips, format and profile from it.
		Data = bitmap;
		UpdateData(null, bitmap);
		Version++;
		if (Manager != null)
		{
			// The properties go out without being awaited, since only format and data are in the
			// flags.
			SendProperties(filterMode, anisoLevel, wrapU, wrapV, mipmapBias, applyImmediately: false);
			SetTexture2DFormat format = new SetTexture2DFormat
			{
				assetId = AssetId,
				width = bitmap.Size.x,
				height = bitmap.Size.y,
				mipmapCount = bitmap.MipMapLevels,
				format = bitmap.Format,
				profile = bitmap.Profile
			};
			// Both format and data must be acknowledged; set before sending, so a fast reply finds them.
			FireIntegratedOnResultType = TextureUpdateResultType.Format | TextureUpdateResultType.Data;
			_assetIntegrated = onLoaded;
			RenderSystem.SendAssetUpdate(format);
			SetTexture2DData data = new SetTexture2DData
			{
				assetId = AssetId,
				hint = hint,
				startMipLevel = 0
			};
			AssignUploadLayout(bitmap, data);
			RenderSystem.SendAssetUpdate(data);
		}
		else
		{
			// onLoaded runs at once, with false since no renderer instance changed.
			onLoaded(false);
		}
	}

	/// <summary>
	/// Changes how the renderer samples the texture; onUpdated gets false without a renderer.
	/// </summary>
	public void UpdateProperties(TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapU, TextureWrapMode wrapV, float mipmapBias, AssetIntegrated onUpdated)
	{
		if (Manager != null)
		{
			FireIntegratedOnResultType = TextureUpdateResultType.Properties;
			_assetIntegrated = onUpdated;
			SendProperties(filterMode, anisoLevel, wrapU, wrapV, mipmapBias, applyImmediately: true);
		}
		else
		{
			onUpdated(false);
		}
	}

	private void SendProperties(TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapU, TextureWrapMode wrapV, float mipmapBias, bool applyImmediately)
	{
		RenderSystem.SendAssetUpdate(new SetTexture2DProperties
		{
			assetId = AssetId,
			filterMode = filterMode,
			anisoLevel = anisoLevel,
			wrapU = wrapU,
			wrapV = wrapV,
			mipmapBias = mipmapBias,
			applyImmediatelly = applyImmediately
		});
	}

	protected override DecodeFormat GetDecodeFormat(Texture2DVariantDescriptor variant)
	{
		return new DecodeFormat
		{
			miplevels = variant.MipMapCount,
			format = variant.TextureCompression.ToFormat(BitmapMetadata, IsThreeChannelSupported, ColorProfile.sRGB),
			dimensions = new int3(variant.Width, variant.Height, 0),
			profile = variant.Profile
		};
	}

	protected override DecodeFormat GetDecodeFormat(Bitmap2D bitmap, Texture2DVariantDescriptor variant)
	{
		// With no variant, or with the original asset, the bitmap's own profile wins; otherwise
		// the variant's profile is used.
		return new DecodeFormat
		{
			miplevels = bitmap.MipMapLevels,
			format = bitmap.Format,
			dimensions = new int3(bitmap.Size.x, bitmap.Size.y, 0),
			profile = (variant?.OriginalAsset != true) ? (variant?.Profile ?? bitmap.Profile) : bitmap.Profile
		};
	}

	protected override void SetParamsFromVariant(Texture2DVariantDescriptor variant)
	{
		// These fields are taken from the variant alone, without a bitmap; UpdateData sets the
		// same fields from a bitmap.
		Size = variant.Resolution;
		MipMapCount = variant.MipMapCount;
		Format = variant.TextureCompression.ToFormat(BitmapMetadata, IsThreeChannelSupported, ColorProfile.sRGB);
		Profile = variant.Profile;
	}

	protected override Bitmap2D DecodeFile(string file, Texture2DVariantDescriptor variant, bool forceMips, bool loadingOriginal, bool sharedMemory)
	{
		// The previous identifier is kept when no variant is given.
		ActualLoadedVariant = variant?.VariantIdentifier ?? ActualLoadedVariant;
		if (Manager == null)
		{
			sharedMemory = false;
		}
		// The render system allocates the buffers only with a renderer and sharedMemory, and
		// AssignUploadLayout needs such a buffer.
		IBackingBufferAllocator allocator = sharedMemory ? RenderSystem : null;
		Bitmap2D decoded;
		try
		{
			decoded = TextureDecoder.Decode(file, forceMips ? true : null, Elements.Assets.AlphaHandling.KeepOriginal, int.MaxValue, 1f, allocator);
			// The shared error texture is returned untouched, never converted or preprocessed.
			if (ReferenceEquals(decoded, TextureDecoder.ERRORTEXTURE))
			{
				return decoded;
			}
			if (loadingOriginal)
			{
				// The bitmap is made to carry the variant's profile when the two differ.
				if (variant is not null && decoded.Profile != variant.Profile)
				{
					decoded.ReinterpretProfile(variant.Profile);
				}
				// Alpha-first and three-channel layouts become their RGBA equivalents.
				if (decoded.Format == TextureFormat.RGB24 && !IsThreeChannelSupported || decoded.Format == TextureFormat.ARGB32)
				{
					// RGB24 is converted only where the renderer can't take three channels.
					decoded = decoded.ConvertToAndDispose(TextureFormat.RGBA32, allocator);
				}
				else if (decoded.Format == TextureFormat.ARGBHalf)
				{
					decoded = decoded.ConvertToAndDispose(TextureFormat.RGBAHalf, allocator);
				}
				else if (decoded.Format == TextureFormat.ARGBFloat)
				{
					decoded = decoded.ConvertToAndDispose(TextureFormat.RGBAFloat, allocator);
				}
			}
			if (!RenderSystem.SupportsTextureFormat(decoded.Format))
			{
				// A compatible format the renderer supports is used; with none, decoding fails and
				// falls to the error texture below.
				TextureFormat? compatible = decoded.Format.FindCompatibleFormat(RenderSystem.SupportsTextureFormat);
				if (!compatible.HasValue)
				{
					throw new InvalidOperationException($"Can't find compatible format for {decoded.Format}");
				}
				UniLog.Warning($"Asset {AssetURL} is in incompatible format: {decoded.Format}. Converting to: {compatible}");
				decoded = decoded.ConvertToAndDispose(compatible.Value, allocator);
			}
			if (variant != null && loadingOriginal)
			{
				// Color and alpha preprocessing runs only when loading the original with a
				// variant.
				if (variant.ColorPreprocess == ColorPreprocess.sRGB)
				{
					decoded.ConvertTosRGB();
				}
				else if (variant.ColorPreprocess == ColorPreprocess.HDRToHDR_sRGB)
				{
					decoded.ConvertHDRToHDRsRGB();
				}
				if (variant.AlphaPreprocess == AlphaPreprocess.AlphaGamma)
				{
					decoded.AdjustAlphaGamma(2.2f);
				}
			}
			// HDR formats always end in the linear profile.
			if (decoded.Format.IsHDR() && decoded.Profile != ColorProfile.Linear)
			{
				decoded.ConvertToProfile(ColorProfile.Linear);
			}
		}
		catch (Exception ex)
		{
			// Any failure is logged and turns into the error texture, so this method never returns
			// null.
			UniLog.Warning($"Exception decoding texture:\n{ex}");
			decoded = null;
		}
		return decoded ?? TextureDecoder.ERRORTEXTURE;
	}

	/// <summary>
	/// Keeps the bitmap as Data for readable variants and bitmaps set directly (null variant), and
	/// returns whether it did.
	/// </summary>
	protected override bool UpdateData(Texture2DVariantDescriptor variant, Bitmap2D bitmap, int? overrideMips = null)
	{
		// Example: a non-readable variant gives false and leaves Data unchanged, though size, mips
		// and format still follow the bitmap.
		bool keep = variant == null || variant.Readable;
		if (keep)
		{
			Data = bitmap;
		}
		Size = bitmap.Size;
		// overrideMips wins over the bitmap's level count when it is given.
		MipMapCount = overrideMips ?? bitmap.MipMapLevels;
		Format = bitmap.Format;
		Profile = variant?.Profile ?? bitmap.Profile;
		return keep;
	}

	protected override Texture2DVariantDescriptor UpdateVariantFromAlternate(Texture2DVariantDescriptor current, global::Elements.Assets.Texture2DVariantDescriptor alternate)
	{
		// Only the compression and its quality come from the alternate; everything else, size
		// included, stays the current variant's, and the result is not exact.
		return new Texture2DVariantDescriptor(current.FilterMode, current.AnisotropicLevel, current.WrapModeU, current.WrapModeV, current.MipMapBias, alternate.TextureCompression, alternate.CompressionQuality, current.Width, current.Height, current.MipMaps, current.Profile, current.ColorPreprocess, current.AlphaPreprocess, exact: false, current.Readable);
	}

	protected override Texture2DVariantDescriptor GetOriginalVersionVariant(Texture2DVariantDescriptor current)
	{
		// Compression, size and mip settings are dropped, while sampling, readability, profile and
		// preprocessing are kept.
		return new Texture2DVariantDescriptor(current.FilterMode, current.AnisotropicLevel, current.WrapModeU, current.WrapModeV, current.MipMapBias, current.Readable, current.Profile, current.ColorPreprocess, current.AlphaPreprocess);
	}

	protected override async Task InitializeTexture(Texture2DVariantDescriptor variant, DecodeFormat decodeFormat)
	{
		TaskCompletionSource<bool> formatSource = new TaskCompletionSource<bool>();
		if (Manager != null)
		{
			SendProperties(variant.FilterMode, variant.AnisotropicLevel, variant.WrapModeU, variant.WrapModeV, variant.MipMapBias, applyImmediately: false);
			SetTexture2DFormat format = new SetTexture2DFormat
			{
				assetId = AssetId,
				width = decodeFormat.dimensions.x,
				height = decodeFormat.dimensions.y,
				mipmapCount = decodeFormat.miplevels,
				format = decodeFormat.format,
				profile = decodeFormat.profile
			};
			// Only the format reply is awaited here; the properties sent above are not.
			FireIntegratedOnResultType = TextureUpdateResultType.Format;
			// The instanceChanged flag from the reply becomes the task's result.
			_assetIntegrated = formatSource.SetResult;
			RenderSystem.SendAssetUpdate(format);
		}
		else
		{
			// Without a renderer the format counts as done at once.
			formatSource.SetResult(result: true);
		}
		await formatSource.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	protected override async Task UpdateTextureProperties(Texture2DVariantDescriptor variant)
	{
		TaskCompletionSource<bool> updateSource = new TaskCompletionSource<bool>();
		// Completes with the renderer's properties reply, or at once with false when there is no
		// renderer.
		UpdateProperties(variant.FilterMode, variant.AnisotropicLevel, variant.WrapModeU, variant.WrapModeV, variant.MipMapBias, updateSource.SetResult);
		await updateSource.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	protected override TaskCompletionSource<bool> UploadTextureData(Bitmap2D decoded, int startMipLevel)
	{
		TaskCompletionSource<bool> dataSource = new TaskCompletionSource<bool>();
		if (Manager != null)
		{
			SetTexture2DData data = new SetTexture2DData
			{
				assetId = AssetId,
				startMipLevel = startMipLevel
			};
			AssignUploadLayout(decoded, data);
			FireIntegratedOnResultType = TextureUpdateResultType.Data;
			_assetIntegrated = dataSource.SetResult;
			RenderSystem.SendAssetUpdate(data);
		}
		else
		{
			dataSource.SetResult(result: true);
		}
		// The source is returned unawaited; the caller waits on it for the data reply.
		return dataSource;
	}

	/// <summary>
	/// Prefers decoding the original file again; GetReadableTextureData prefers the kept Data.
	/// Both give null when neither is there.
	/// </summary>
	public async Task<Bitmap2D> GetOriginalTextureData()
	{
		if (AssetURL != null)
		{
			return await GatherTextureDataAndLoad().ConfigureAwait(continueOnCapturedContext: false);
		}
		if (Data != null && Data.Format.SupportsRead())
		{
			return Data;
		}
		return null;
	}

	public async Task<Bitmap2D> GetReadableTextureData()
	{
		if (Data != null && Data.Format.SupportsRead())
		{
			return Data;
		}
		if (AssetURL != null)
		{
			return await GatherTextureDataAndLoad().ConfigureAwait(continueOnCapturedContext: false);
		}
		return null;
	}

	private async Task<Bitmap2D> GatherTextureDataAndLoad()
	{
		// Switches to a background task before gathering and again after it, so decoding never
		// runs on the caller's context.
		await default(ToBackground);
		string file = await AssetManager.GatherAssetFile(AssetURL).ConfigureAwait(continueOnCapturedContext: false);
		await default(ToBackground);
		if (file == null)
		{
			// A file that can't be gathered gives null; a failed decode gives the error texture
			// instead.
			return null;
		}
		// Decoding skips shared memory and the original-only conversions and preprocessing, so the
		// pixels stay in the file's form apart from format compatibility and HDR linearization.
		return DecodeFile(file, null, forceMips: false, loadingOriginal: false, sharedMemory: false);
	}

	public override void Unload()
	{
		if (Manager != null)
		{
			RenderSystem.SendAssetUpdate(new UnloadTexture2D
			{
				assetId = AssetId
			});
		}
		// Setting Data to null releases the kept buffer through the setter.
		Data = null;
		base.Unload();
	}

	/// <summary>
	/// Mip sizes and byte starts of each level of the bitmap (its first level goes to the texture's
	/// startMipLevel); the renderer reads the pixels
	/// through the shared memory block's descriptor.
	/// </summary>
	private static void AssignUploadLayout(Bitmap2D bitmap, SetTexture2DData data)
	{
		data.flipY = bitmap.FlipY;
		data.mipMapSizes = new List<RenderVector2i>();
		data.mipStarts = new List<int>();
		// One size and one byte offset are listed per level, in level order.
		for (int level = 0; level < bitmap.MipMapLevels; level++)
		{
			int2 size = bitmap.MipMapSize(level);
			data.mipMapSizes.Add(new RenderVector2i(size.x, size.y));
			data.mipStarts.Add(bitmap.MipLevelOrigin(level));
		}
		// The cast requires a shared memory buffer; any other buffer throws InvalidCastException
		// here.
		data.data = ((SharedMemoryBlockLease<byte>)bitmap.Buffer).Descriptor;
	}
}
