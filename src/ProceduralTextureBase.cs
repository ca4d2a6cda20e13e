using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base class for procedural 2D textures. Keeps a reusable bitmap of the size, format and mip maps
/// the subclass asks for, lets the subclass fill it and uploads it with the sampling settings.
/// </summary>
[Category(new string[] { "Assets/Procedural Textures" })]
public abstract class ProceduralTextureBase : ProceduralAssetProvider<Texture2D>, ITexture2DProvider, IAssetProvider<ITexture2D>, ITextureProvider, IAssetProvider<ITexture>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly Sync<TextureFilterMode> FilterMode;

	public readonly Sync<int> AnisotropicLevel;

	public readonly Sync<TextureWrapMode> WrapModeU;

	public readonly Sync<TextureWrapMode> WrapModeV;

	public readonly Sync<float> MipMapBias;

	public readonly Sync<ColorProfile> Profile;

	protected TextureUploadHint uploadHint;

	private AssetIntegrated _assetIntegrated;

	/// <summary>Pixel size to generate.</summary>
	protected abstract int2 GenerateSize { get; }

	protected abstract bool GenerateMipmaps { get; }

	protected abstract TextureFormat GenerateFormat { get; }

	/// <summary>The bitmap the texture is generated into, reused while its layout stays.</summary>
	protected Bitmap2D tex2D { get; private set; }

	/// <summary>
	/// Where bitmaps are allocated: the renderer's shared memory while a renderer runs.
	/// </summary>
	protected IBackingBufferAllocator Allocator => Engine.RenderSystem.HasRenderer ? Engine.RenderSystem : null;

	ITexture2D IAssetProvider<ITexture2D>.Asset => Asset;

	ITexture IAssetProvider<ITexture>.Asset => Asset;

	/// <summary>Releases any data the subclass cached for generating.</summary>
	protected abstract void ClearTextureData();

	protected override void OnAwake()
	{
		base.OnAwake();
		FilterMode.Value = TextureFilterMode.Bilinear;
		AnisotropicLevel.Value = 8;
		WrapModeU.Value = TextureWrapMode.Repeat;
		WrapModeV.Value = TextureWrapMode.Repeat;
		Profile.Value = ColorProfile.sRGB;
	}

	protected override void AssetCreated(Texture2D asset)
	{
	}

	/// <summary>
	/// Makes a new bitmap when the size, format, mip maps or profile asked for changed; the old one
	/// is released.
	/// </summary>
	private void PrepareBitmap()
	{
		int2 size = MathX.Max(GenerateSize, 1);
		TextureFormat format = GenerateFormat;
		bool mipmaps = GenerateMipmaps;
		if (tex2D != null && tex2D.Size == size && tex2D.Format == format && tex2D.HasMipMaps == mipmaps && tex2D.Profile == Profile.Value)
		{
			return;
		}
		SetBitmap(new Bitmap2D(size.x, size.y, format, mipmaps, Profile.Value, flipY: true, null, Allocator));
	}

	/// <summary>
	/// Takes the bitmap as the one generated into; the previous one is released.
	/// </summary>
	protected void SetBitmap(Bitmap2D bitmap)
	{
		if (tex2D != null && tex2D != bitmap)
		{
			tex2D.Buffer?.Dispose();
		}
		tex2D = bitmap;
	}

	protected override void UpdateAssetData(Texture2D asset)
	{
		PrepareBitmap();
		UpdateTextureData(tex2D);
	}

	protected sealed override async ValueTask UpdateAssetDataAsync(Texture2D asset)
	{
		PrepareBitmap();
		await UpdateTextureDataAsync(tex2D).ConfigureAwait(continueOnCapturedContext: false);
	}

	protected override void ClearAsset()
	{
		tex2D?.Buffer?.Dispose();
		tex2D = null;
		ClearTextureData();
	}

	protected override void UploadAssetData(AssetIntegrated integratedCallback)
	{
		if (tex2D == null)
		{
			integratedCallback(false);
			return;
		}
		SetFromCurrentBitmap(uploadHint, integratedCallback);
		uploadHint = default;
	}

	/// <summary>
	/// Uploads the bitmap (mip maps made first when asked for). Without a callback the listening
	/// references are told once the renderer took it.
	/// </summary>
	protected void SetFromCurrentBitmap(TextureUploadHint hint, AssetIntegrated integratedCallback = null)
	{
		if (integratedCallback == null && _assetIntegrated == null)
		{
			_assetIntegrated = AssetIntegrationUpdated;
		}
		if (tex2D.HasMipMaps)
		{
			tex2D.GenerateMipMaps();
		}
		Asset.SetFromBitmap2D(tex2D, hint, FilterMode.Value, AnisotropicLevel.Value, WrapModeU.Value, WrapModeV.Value, MipMapBias.Value, integratedCallback ?? _assetIntegrated);
	}

	/// <summary>Fills the bitmap; subclasses generating on the world's thread override this.</summary>
	protected virtual void UpdateTextureData(Bitmap2D tex2D)
	{
		throw new NotImplementedException("Derived class must override this method");
	}

	/// <summary>Fills the bitmap in the background; subclasses using the async update override this.</summary>
	protected virtual Task UpdateTextureDataAsync(Bitmap2D tex2D)
	{
		throw new NotImplementedException("Derived class must override this method");
	}
}
