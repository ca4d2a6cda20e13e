/*
 * Provides a render texture asset built from its synced size, depth, filter, anisotropy and wrap
 * settings. UpdateAsset creates the texture once and passes the current settings to it, and the
 * texture reports back through TextureCreated, which marks the asset available only while the
 * component still has a world. FreeAsset unloads the texture and resets both it and the
 * availability flag.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets")]
public class RenderTextureProvider : AssetProvider<RenderTexture>, ITexture2DProvider, IAssetProvider<ITexture2D>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ITextureProvider, IAssetProvider<ITexture>
{
    public readonly Sync<int2> Size;

    public readonly Sync<int> Depth;

    public readonly Sync<TextureFilterMode> FilterMode;

    public readonly Sync<int> AnisotropicLevel;

    public readonly Sync<TextureWrapMode> WrapModeU;

    public readonly Sync<TextureWrapMode> WrapModeV;

    private RenderTexture _renderTex;

    private bool _created;

    public override RenderTexture Asset => _renderTex;

    public override bool IsAssetAvailable => _created;

    ITexture2D IAssetProvider<ITexture2D>.Asset => Asset;

    ITexture IAssetProvider<ITexture>.Asset => Asset;

    protected override void FreeAsset()
    {
        _renderTex?.Unload();
        _renderTex = null;
        _created = false;
    }

    protected override void UpdateAsset()
    {
        // The texture object is made once and reused, so later setting changes go through Update
        // on the same object.
        if (_renderTex == null)
        {
            _renderTex = new RenderTexture();
            _renderTex.InitializeDynamic(base.AssetManager);
        }
        _renderTex.Update(Size.Value, Depth.Value, FilterMode, AnisotropicLevel, WrapModeU.Value, WrapModeV.Value, TextureCreated);
    }

    private void TextureCreated()
    {
        // Without a world nothing would use the texture, so it is freed instead of being announced
        // as created.
        if (base.World != null)
        {
            _created = true;
            AssetCreated();
        }
        else
        {
            FreeAsset();
        }
    }
}
