/*
 * Manages a volume texture whose voxel data is decoded on the engine side and uploaded to a
 * separate renderer through asset update commands. Decoding normalizes the bitmap: it fixes
 * channel order, falls back to a format the renderer supports, applies colour preprocessing and
 * gives HDR data a linear profile. Each send path (format, data, properties) records the result
 * types it waits for and a one-shot callback, then sends its commands. HandleResult clears those
 * flags as the renderer replies and fires the callback once none remain. When no render asset
 * manager exists, the send paths complete their callback or task at once instead of sending
 * anything.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

public class Texture3D : Texture<Texture3D, Texture3DVariantDescriptor, global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata, Bitmap3D>, ITexture, IRendererAsset, IAsset
{
	/// <summary>
	/// Engine-side bitmap, changed only through Data so the previous buffer is disposed whenever it
	/// is replaced.
	/// </summary>
	private Bitmap3D _data;

	public Bitmap3D Data
	{
		get
		{
			return this._data;
		}
		set
		{
			// Reassigning the same bitmap does nothing, which keeps its buffer from being disposed
			// while still in use.
			if (this._data == value)
			{
				return;
			}
			// Null is allowed and releases the current buffer, but a non-null bitmap must still
			// own its buffer.
			if (value != null && !value.BufferExists)
			{
				throw new InvalidOperationException("Trying to assign texture with missing buffer: " + value);
			}
			// The old buffer is disposed before the swap, so a bitmap read from Data earlier must
			// not be used after a new one is assigned.
			this._data?.Buffer.Dispose();
			this._data = value;
		}
	}

	public int3 Size { get; private set; }

	public int MipMapCount { get; private set; }

	public VolumeMetadata BitmapMetadata => VariantManager.Metadata as VolumeMetadata;

	protected override RenderAssetManager<Texture3D> Manager => base.RenderSystem.Texture3Ds;

	/// <summary>
	/// Collects instanceChanged from each renderer result until the pending callback fires, then is
	/// reset.
	/// </summary>
	private bool _instanceChanged;

	/// <summary>
	/// Pending result types are held as an int so Interlocked.And can clear single bits atomically.
	/// </summary>
	private int _fireOnIntegratedResultTypeFlags;

	/// <summary>
	/// One-shot callback for the current request, swapped to null when it fires so it runs at most
	/// once. It shares a single slot with the flags, so each new request overwrites whatever was
	/// pending.
	/// </summary>
	private AssetIntegrated _assetIntegrated;

	private TextureUpdateResultType FireIntegratedOnResultType
	{
		get => (TextureUpdateResultType)_fireOnIntegratedResultTypeFlags;
		set => _fireOnIntegratedResultTypeFlags = (int)value;
	}

	public void HandleResult(SetTexture3DResult result)
	{
		_instanceChanged |= result.instanceChanged;

		// Clears this result's bit and goes on only when that bit was the last one pending.
		// Example: pending Format|Data; a Format result leaves Data, so it returns. The later Data
		// result sees oldValue == Data and flags 0, so the callback runs. A result whose bit was
		// not pending leaves oldValue different from its type and fires nothing.
		int oldValue = Interlocked.And(ref _fireOnIntegratedResultTypeFlags, ~(int)result.type);
		if (_fireOnIntegratedResultTypeFlags != 0 || oldValue != (int)result.type)
			return;

		// Both the flag and the callback are exchanged so a second completion cannot reuse them.
		// The callback gets whether the instance changed in any result of this request.
		bool changed = Interlocked.Exchange(ref _instanceChanged, false);
		Interlocked.Exchange(ref _assetIntegrated, null)?.Invoke(changed);
	}

	/// <summary>
	/// Predicts the decode format from the variant alone, before any bitmap exists, using the same
	/// ToFormat mapping as SetParamsFromVariant so the two agree.
	/// </summary>
	protected override Texture<Texture3D, Texture3DVariantDescriptor, global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata, Bitmap3D>.DecodeFormat GetDecodeFormat(Texture3DVariantDescriptor variant)
	{
		return new Texture<Texture3D, Texture3DVariantDescriptor, global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata, Bitmap3D>.DecodeFormat
		{
			miplevels = variant.MipMapCount,
			format = variant.TextureCompression.ToFormat(BitmapMetadata, IsThreeChannelSupported, ColorProfile.sRGB),
			dimensions = new int3(variant.Width, variant.Height, variant.Depth),
			profile = variant.Profile
		};
	}

	/// <summary>
	/// Describes an already decoded bitmap. Dimensions, mips and format come from the bitmap. The
	/// profile comes from the variant, unless the variant is null or is the original asset; then
	/// the bitmap's own profile is used.
	/// </summary>
	protected override Texture<Texture3D, Texture3DVariantDescriptor, global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata, Bitmap3D>.DecodeFormat GetDecodeFormat(Bitmap3D bitmap, Texture3DVariantDescriptor variant)
	{
		return new Texture<Texture3D, Texture3DVariantDescriptor, global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata, Bitmap3D>.DecodeFormat
		{
			miplevels = bitmap.MipMapLevels,
			format = bitmap.Format,
			dimensions = bitmap.Size,
			profile = ((variant?.OriginalAsset != true) ? (variant?.Profile ?? bitmap.Profile) : bitmap.Profile)
		};
	}

	/// <summary>
	/// Fills size, mip count, format and profile from the variant descriptor without touching any
	/// bitmap data.
	/// </summary>
	protected override void SetParamsFromVariant(Texture3DVariantDescriptor variant)
	{
		Size = new int3(variant.Width, variant.Height, variant.Depth);
		MipMapCount = variant.MipMapCount;
		Format = variant.TextureCompression.ToFormat(BitmapMetadata, IsThreeChannelSupported, ColorProfile.sRGB);
		Profile = variant.Profile;
	}

	/// <summary>
	/// Uploads a caller-supplied bitmap directly, bypassing decoding. With a renderer, onLoaded
	/// fires only after both the Format and Data results have arrived.
	/// </summary>
	public void SetFromBitmap3D(Bitmap3D bitmap, Texture3DUploadHint hint, TextureFilterMode filterMode, int anisoLevel, TextureWrapMode wrapU, TextureWrapMode wrapV, TextureWrapMode wrapW, AssetIntegrated onLoaded)
	{
		// The upload sends the buffer's shared memory descriptor rather than copying bytes, so
		// with a manager the buffer must be a shared memory lease.
		if (Manager != null && !(bitmap.Buffer is SharedMemoryBlockLease<byte>))
			throw new ArgumentException("Bitmap Buffer must use shared memory when rendering is active");

		// The texture takes ownership of the bitmap; its buffer is disposed when Data is replaced
		// or the texture unloads.
		Data = bitmap;

		// With a null variant, UpdateData leaves Data as just set and takes the profile from the
		// bitmap.
		UpdateData(null, bitmap);

		if (Manager != null)
		{
			SetTexture3DProperties setTexture3DProperties = new SetTexture3DProperties();
			setTexture3DProperties.assetId = AssetId;
			setTexture3DProperties.filterMode = filterMode;
			setTexture3DProperties.anisoLevel = anisoLevel;
			setTexture3DProperties.wrapU = wrapU;
			setTexture3DProperties.wrapV = wrapV;
			setTexture3DProperties.wrapW = wrapW;
			// Sent with applyImmediatelly off, unlike UpdateTextureProperties, which turns it on.
			setTexture3DProperties.applyImmediatelly = false;
			RenderSystem.SendAssetUpdate(setTexture3DProperties);

			SetTexture3DFormat setTexture3DFormat = new SetTexture3DFormat();
			setTexture3DFormat.assetId = AssetId;
			setTexture3DFormat.width = bitmap.Size.x;
			setTexture3DFormat.height = bitmap.Size.y;
			setTexture3DFormat.depth = bitmap.Size.z;
			setTexture3DFormat.mipmapCount = bitmap.MipMapLevels;
			setTexture3DFormat.format = bitmap.Format;
			setTexture3DFormat.profile = bitmap.Profile;

			// If Validate throws, no format or data is sent and the flags and callback from any
			// earlier request stay in place.
			setTexture3DFormat.Validate();

			// Flags and callback are armed before the format command goes out, so a fast reply
			// cannot arrive before they exist. Completion needs both Format and Data.
			FireIntegratedOnResultType = TextureUpdateResultType.Format | TextureUpdateResultType.Data;

			_assetIntegrated = onLoaded;

			RenderSystem.SendAssetUpdate(setTexture3DFormat);
			SetTexture3DData setTexture3DData = new SetTexture3DData();
			setTexture3DData.assetId = AssetId;
			setTexture3DData.hint = hint;
			AssignUploadLayout(bitmap, setTexture3DData);
			RenderSystem.SendAssetUpdate(setTexture3DData);
		}
		else
		{
			// Without a manager there is nothing to integrate, so the callback runs synchronously
			// with false.
			onLoaded(false);
		}
	}

	/// <summary>
	/// Loads a volume bitmap from a file and normalizes it. Any exception is logged and turns into
	/// TextureDecoder.ERRORTEXTURE3D instead of propagating.
	/// </summary>
	protected override Bitmap3D DecodeFile(string file, Texture3DVariantDescriptor variant, bool forceMips, bool loadingOriginal, bool sharedMemory)
	{
		// Records the variant being decoded; a null variant keeps the previous value.
		ActualLoadedVariant = variant?.VariantIdentifier ?? ActualLoadedVariant;
		if (Manager == null)
		{
			// Shared memory is used only when a manager exists; otherwise no allocator is passed
			// to Load or to the conversions.
			sharedMemory = false;
		}

		IBackingBufferAllocator allocator = sharedMemory ? base.RenderSystem : null;
		Bitmap3D decoded;
		try
		{
			decoded = Bitmap3D.Load(file, allocator);
			// The normalization below applies only when decoding the original source file, not a
			// prebuilt variant.
			if (loadingOriginal)
			{
				// The variant's profile replaces the one stored in the file.
				if (variant is not null && decoded.Profile != variant.Profile)
					decoded.ReinterpretProfile(variant.Profile);

				// Each check matches a single source format, so at most one of these conversions
				// runs. RGB24 gains an alpha channel, and the ARGB layouts are reordered to RGBA
				// of the same precision.
				if (decoded.Format == TextureFormat.RGB24)
				{
					decoded = decoded.ConvertToAndDispose(TextureFormat.RGBA32, allocator);
				}
				if (decoded.Format == TextureFormat.ARGB32)
				{
					decoded = decoded.ConvertToAndDispose(TextureFormat.RGBA32, allocator);
				}
				if (decoded.Format == TextureFormat.ARGBHalf)
				{
					decoded = decoded.ConvertToAndDispose(TextureFormat.RGBAHalf, allocator);
				}
				if (decoded.Format == TextureFormat.ARGBFloat)
				{
					decoded = decoded.ConvertToAndDispose(TextureFormat.RGBAFloat, allocator);
				}
			}
			// A format the renderer cannot use is converted to a compatible one. If none exists,
			// the throw is caught below and the error texture is returned.
			if (!base.RenderSystem.SupportsTextureFormat(decoded.Format))
			{
				TextureFormat? textureFormat = decoded.Format.FindCompatibleFormat(base.RenderSystem.SupportsTextureFormat);
				if (!textureFormat.HasValue)
				{
					throw new InvalidOperationException($"Can't find compatible format for {decoded.Format}");
				}
				UniLog.Warning($"Asset {AssetURL} is in incompatible format: {decoded.Format}. Converting to: {textureFormat}");
				Bitmap3D bitmap = decoded.ConvertTo(textureFormat.Value, allocator);
				decoded.Buffer.Dispose();
				decoded = bitmap;
			}
			// Colour and alpha preprocessing apply to the original only. The sRGB and HDR sRGB
			// options exclude each other, and alpha gamma uses an exponent of 2.2.
			if (variant != null && loadingOriginal)
			{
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
			// HDR results leave this method with a linear profile, whatever the file or variant
			// specified.
			if (decoded.Format.IsHDR() && decoded.Profile != ColorProfile.Linear)
			{
				UniLog.Warning($"Texture3D {AssetURL} uses HDR format {decoded.Format}, but ColorProfile is {decoded.Profile}. Converting to linear...");
				decoded.ConvertToProfile(ColorProfile.Linear);
			}
		}
		catch (Exception ex)
		{
			UniLog.Warning($"Exception decoding texture:\n{ex}");
			// Setting decoded to null sends the failure to the error texture on return.
			decoded = null;
		}
		UniLog.Log($"Texture3D: {decoded}, Variant: {variant?.VariantIdentifier} (Original: {variant?.OriginalAsset})");
		return decoded ?? TextureDecoder.ERRORTEXTURE3D;
	}

	/// <summary>
	/// Only readable variants keep the bitmap as Data, and the return value reports this. Metadata
	/// is updated either way: overrideMips wins over the bitmap's mip count, and the variant's
	/// profile over the bitmap's.
	/// </summary>
	protected override bool UpdateData(Texture3DVariantDescriptor variant, Bitmap3D bitmap, int? overrideMips = null)
	{
		bool readable = variant?.Readable ?? false;
		if (readable)
		{
			Data = bitmap;
		}
		Size = bitmap.Size;
		MipMapCount = overrideMips ?? bitmap.MipMapLevels;
		Format = bitmap.Format;
		Profile = variant?.Profile ?? bitmap.Profile;
		return readable;
	}

	/// <summary>
	/// Keeps the sampling, dimensions, mips, profile and preprocessing of current, but takes
	/// compression and its quality from alternate.
	/// </summary>
	protected override Texture3DVariantDescriptor UpdateVariantFromAlternate(Texture3DVariantDescriptor current, global::Elements.Assets.Texture3DVariantDescriptor alternate)
	{
		return new Texture3DVariantDescriptor(current.FilterMode, current.AnisotropicLevel, current.WrapModeU, current.WrapModeV, current.WrapModeW, 0f, alternate.TextureCompression, alternate.CompressionQuality, current.Width, current.Height, current.Depth, current.MipMaps, current.Profile, current.ColorPreprocess, current.AlphaPreprocess, false, false);
	}

	/// <summary>
	/// Rebuilds current's sampling, profile and preprocessing through a different constructor
	/// overload that takes no compression, size or mip arguments.
	/// </summary>
	protected override Texture3DVariantDescriptor GetOriginalVersionVariant(Texture3DVariantDescriptor current)
	{
		return new Texture3DVariantDescriptor(current.FilterMode, current.AnisotropicLevel, current.WrapModeU, current.WrapModeV, current.WrapModeW, 0f, false, current.Profile, current.ColorPreprocess, current.AlphaPreprocess);
	}

	/// <summary>
	/// Creates the renderer-side texture in the given decode format. It finishes only when the
	/// Format result arrives, or at once without a manager.
	/// </summary>
	protected override async Task InitializeTexture(Texture3DVariantDescriptor variant, Texture<Texture3D, Texture3DVariantDescriptor, global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata, Bitmap3D>.DecodeFormat decodeFormat)
	{
		TaskCompletionSource<bool> formatSource = new TaskCompletionSource<bool>();
		if (Manager != null)
		{
			SetTexture3DProperties setTexture3DProperties = new SetTexture3DProperties();
			setTexture3DProperties.assetId = AssetId;
			setTexture3DProperties.filterMode = variant.FilterMode;
			setTexture3DProperties.anisoLevel = variant.AnisotropicLevel;
			setTexture3DProperties.wrapU = variant.WrapModeU;
			setTexture3DProperties.wrapV = variant.WrapModeV;
			setTexture3DProperties.wrapW = variant.WrapModeW;
			setTexture3DProperties.applyImmediatelly = false;
			RenderSystem.SendAssetUpdate(setTexture3DProperties);

			SetTexture3DFormat setTexture3DFormat = new SetTexture3DFormat();
			setTexture3DFormat.assetId = AssetId;
			setTexture3DFormat.width = decodeFormat.dimensions.x;
			setTexture3DFormat.height = decodeFormat.dimensions.y;
			setTexture3DFormat.depth = decodeFormat.dimensions.z;
			setTexture3DFormat.mipmapCount = decodeFormat.miplevels;
			setTexture3DFormat.format = decodeFormat.format;
			setTexture3DFormat.profile = decodeFormat.profile;

			setTexture3DFormat.Validate();

			FireIntegratedOnResultType = TextureUpdateResultType.Format;

			// HandleResult later invokes SetResult, which completes the task awaited below.
			_assetIntegrated = formatSource.SetResult;

			RenderSystem.SendAssetUpdate(setTexture3DFormat);
		}
		else
		{
			formatSource.SetResult(result: true);
		}
		await formatSource.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// Applies new sampling settings at once to the existing texture and waits for the Properties
	/// result. Without a manager, the task completes with false.
	/// </summary>
	protected override async Task UpdateTextureProperties(Texture3DVariantDescriptor variant)
	{
		TaskCompletionSource<bool> updateSource = new TaskCompletionSource<bool>();
		if (Manager != null)
		{
			SetTexture3DProperties cmd = new SetTexture3DProperties();
			cmd.assetId = AssetId;
			cmd.filterMode = variant.FilterMode;
			cmd.anisoLevel = variant.AnisotropicLevel;
			cmd.wrapU = variant.WrapModeU;
			cmd.wrapV = variant.WrapModeV;
			cmd.wrapW = variant.WrapModeW;
			cmd.applyImmediatelly = true;

			FireIntegratedOnResultType = TextureUpdateResultType.Properties;

			_assetIntegrated = updateSource.SetResult;

			RenderSystem.SendAssetUpdate(cmd);
		}
		else
		{
			updateSource.SetResult(result: false);
		}
		await updateSource.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// Sends the bitmap's shared memory descriptor and returns the pending source without awaiting
	/// it, so the caller decides when to wait. It completes on the Data result, or at once with
	/// true without a manager.
	/// </summary>
	protected override TaskCompletionSource<bool> UploadTextureData(Bitmap3D decoded, int startMipLevel)
	{
		TaskCompletionSource<bool> dataSource = new TaskCompletionSource<bool>();
		// Uploads from this path always use the default hint.
		Texture3DUploadHint hint = default;
		if (Manager != null)
		{
			SetTexture3DData data = new SetTexture3DData();
			data.assetId = AssetId;
			data.hint = hint;

			AssignUploadLayout(decoded, data);

			FireIntegratedOnResultType = TextureUpdateResultType.Data;

			_assetIntegrated = dataSource.SetResult;

			RenderSystem.SendAssetUpdate(data);
		}
		else
		{
			dataSource.SetResult(result: true);
		}
		return dataSource;
	}

	/// <summary>
	/// Prefers re-decoding the source asset over the in-memory copy. It falls back to Data only
	/// when there is no URL and Data's format supports reading.
	/// </summary>
	public async Task<Bitmap3D> GetOriginalTextureData()
	{
		if (AssetURL != null)
		{
			return await GatherTextureDataAndLoad();
		}
		if (Data != null && Data.Format.SupportsRead())
		{
			return Data;
		}
		return null;
	}

	/// <summary>
	/// Same sources as GetOriginalTextureData in the opposite order: readable in-memory Data first,
	/// then a decode of the asset file.
	/// </summary>
	public async Task<Bitmap3D> GetReadableTextureData()
	{
		if (Data != null && Data.Format.SupportsRead())
		{
			return Data;
		}
		if (AssetURL != null)
		{
			return await GatherTextureDataAndLoad();
		}
		return null;
	}

	/// <summary>
	/// Decodes with no variant and loadingOriginal false, so none of the original-file
	/// normalization or preprocessing runs. No shared memory is used, and the result is null when
	/// no file is gathered.
	/// </summary>
	private async Task<Bitmap3D> GatherTextureDataAndLoad()
	{
		if (AssetURL == null)
		{
			throw new InvalidOperationException("This operation cannot be called when AssetURL is null");
		}
		// Gathering and decoding run off the calling context, and the switch is repeated after the
		// gather await.
		await default(ToBackground);
		string file = await AssetManager.GatherAssetFile(AssetURL);
		await default(ToBackground);
		if (file == null)
		{
			return null;
		}
		return DecodeFile(file, null, forceMips: false, loadingOriginal: false, sharedMemory: false);
	}

	/// <summary>
	/// Tells the renderer to drop its texture, then clears Data, which disposes the engine-side
	/// buffer, before the base unload.
	/// </summary>
	public override void Unload()
	{
		if (Manager != null)
		{
			UnloadTexture3D unloadTexture3DCommand = new UnloadTexture3D();
			unloadTexture3DCommand.assetId = AssetId;
			RenderSystem.SendAssetUpdate(unloadTexture3DCommand);
		}
		Data = null;
		base.Unload();
	}

	/// <summary>
	/// Passes the shared memory block's descriptor rather than pixel bytes. A buffer that is not a
	/// shared memory lease makes the cast throw InvalidCastException.
	/// </summary>
	private static void AssignUploadLayout(Bitmap3D bitmap, SetTexture3DData data)
	{
		SharedMemoryBlockLease<byte> buffer = (SharedMemoryBlockLease<byte>)bitmap.Buffer;
		data.data = buffer.Descriptor;
	}
}
