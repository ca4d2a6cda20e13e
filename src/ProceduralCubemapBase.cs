/*
 * Generates a cubemap bitmap in code and uploads it as a texture asset. For each update,
 * PrepareBitmap first makes sure a BitmapCube of the wanted size, mipmap setting and format
 * exists, reusing the old one when they match. Next, the subclass's UpdateTextureData or
 * UpdateTextureDataAsync fills it, and UploadAssetData sends it to the Cubemap asset with the
 * filter and anisotropy settings. ProceduralCubemap supplies size, mipmaps and format from synced
 * fields.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class ProceduralCubemapBase : ProceduralAssetProvider<Cubemap>, ITextureProvider
{
    protected TextureUploadHint uploadHint;

    private bool instanceChanged;

    public readonly Sync<TextureFilterMode> FilterMode;

    public readonly Sync<int> AnisotropicLevel;

    [Range(-1f, 1f, "0.00")]
    public readonly Sync<float> MipmapBias;

    public readonly Sync<ColorProfile> Profile;

    private AssetIntegrated _assetIntegrated;

    protected abstract int GenerateSize { get; }

    protected abstract bool GenerateMipmaps { get; }

    protected abstract TextureFormat GenerateFormat { get; }

    protected abstract void ClearTextureData();

    public virtual bool AutoGenerateMipmaps => true;

    protected BitmapCube cube { get; private set; }

    ITexture IAssetProvider<ITexture>.Asset => Asset;

    protected override void OnAwake()
    {
        base.OnAwake();
        FilterMode.Value = TextureFilterMode.Bilinear;
        AnisotropicLevel.Value = 8;
        Profile.Value = ColorProfile.sRGB;
    }

    protected override void AssetCreated(Cubemap asset)
    {
    }

    /// <summary>
    /// Prepares the bitmap to receive new data to be generated in <see cref="UpdateTextureData(BitmapCube)"/> or <see cref="UpdateTextureDataAsync(BitmapCube)"/>
    /// </summary>
    private void PrepareBitmap()
    {
        // The requested size is rounded to a power of two; for example, 100 becomes 128.
        int generateSize = MathX.NearestPowerOfTwo(GenerateSize);
        // A new bitmap is allocated only when size, mipmaps or format differ. Otherwise the
        // existing one is overwritten in place.
        if (cube == null || cube.Size.x != generateSize || cube.HasMipMaps != GenerateMipmaps || cube.Format != GenerateFormat)
        {
            cube?.Buffer.Dispose();
            cube = null;
            // When a renderer is present the render system allocates the buffer; otherwise null is
            // passed.
            var allocator = Engine.RenderSystem.HasRenderer ? Engine.RenderSystem : null;
            // A size below 4 or a format that cannot be written leaves cube null. Generation is
            // then skipped, and UploadAssetData reports integration without any data.
            if (generateSize >= 4 && GenerateFormat.SupportsWrite())
            {
                cube = new BitmapCube(generateSize, generateSize, GenerateFormat, GenerateMipmaps, Profile, null, allocator);
            }
        }

        // A null region marks the whole texture for upload.
        uploadHint.region = null;
    }

    private void PostprocessTexture()
    {
    }

    protected override void UpdateAssetData(Cubemap asset)
    {
        PrepareBitmap();
        if (cube != null)
        {
            UpdateTextureData(cube);
            PostprocessTexture();
        }
    }

    protected sealed override async ValueTask UpdateAssetDataAsync(Cubemap asset)
    {
        PrepareBitmap();
        if (cube != null)
        {
            await UpdateTextureDataAsync(cube);
            PostprocessTexture();
        }
    }

    protected override void ClearAsset()
    {
        cube?.Buffer.Dispose();
        cube = null;
        ClearTextureData();
    }

    protected override void UploadAssetData(AssetIntegrated integratedCallback)
    {
        if (cube != null)
        {
            SetFromCurrentBitmap(uploadHint, integratedCallback);
        }
        else
        {
            integratedCallback(true);
        }
    }

    /// <summary>
    /// With no callback given, TextureIntegrated is wrapped in a delegate once and that delegate is
    /// reused on later uploads.
    /// </summary>
    protected void SetFromCurrentBitmap(TextureUploadHint hint, AssetIntegrated integratedCallback = null)
    {
        if (integratedCallback == null && _assetIntegrated == null)
        {
            _assetIntegrated = TextureIntegrated;
        }

        hint.readable = true;
        Asset.SetFromBitmapCube(cube, FilterMode, AnisotropicLevel, integratedCallback ?? _assetIntegrated);
    }

    private void TextureIntegrated(bool instanceChanged)
    {
        AssetIntegrationUpdated(instanceChanged);
    }

    protected virtual void UpdateTextureData(BitmapCube texCube)
    {
        throw new NotImplementedException("Derived class must override this method");
    }

    protected virtual Task UpdateTextureDataAsync(BitmapCube texCube)
    {
        throw new NotImplementedException("Derived class must override this method");
    }
}

public abstract class ProceduralCubemap : ProceduralCubemapBase
{
    public readonly Sync<int> Size;

    public readonly Sync<bool> Mipmaps;
    
    public readonly Sync<TextureFormat> Format;

    protected override int GenerateSize => Size.Value;

    protected override bool GenerateMipmaps => Mipmaps;

    /// <summary>
    /// The chosen format is passed through the render system's compatibility check, which may give
    /// a different format.
    /// </summary>
    protected override TextureFormat GenerateFormat => Engine.RenderSystem.EnsureCompatibleFormat(Format);

    protected override void OnAwake()
    {
        base.OnAwake();
        Size.Value = 128;
        Format.Value = TextureFormat.RGBA32;
    }

    /// <summary>
    /// On failure, the current bitmap is filled with the error pattern.
    /// </summary>
    protected override void GenerateErrorIndication()
    {
        TextureDecoder.FillErrorTexture(cube);
    }
}
