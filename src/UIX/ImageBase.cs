/*
 * Base for sprite-based UI images. PrepareCompute copies the synced settings into private fields,
 * giving later compute steps a stable snapshot. Subclasses supply the four corner colors and may
 * hook mesh preparation and per-vertex updates. MapMaterial turns a render key into a material
 * map, binding a texture through a property block when the material is the unlit UI material. On
 * load, old data with the legacy ZWrite flag set is migrated to a ZWrite default material.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.UIX;

[Category("UIX/Graphics")]
public abstract partial class ImageBase : Graphic
{
    public readonly AssetRef<Sprite> Sprite;

    public readonly AssetRef<Material> Material;

    public readonly Sync<bool> PreserveAspect;

    public readonly Sync<NineSliceSizing> NineSliceSizing;

    public readonly Sync<bool> FlipHorizontally;

    public readonly Sync<bool> FlipVertically;

    public readonly Sync<bool> InteractionTarget;

    public readonly Sync<Rect> FillRect;

    /// <summary>
    /// Only read while loading old data; it is not saved again.
    /// </summary>
    [NonPersistent]
    [OldName("ZWrite")]
    protected readonly Sync<bool> __legacyZWrite;

    private IAssetProvider<Material> _material;

    private Sprite _sprite;

    private ITexture2D _texture;

    private bool _preserveAspect;

    private NineSliceSizing _9sliceSizing;

    private bool _flipHorizontally;

    private bool _flipVertically;

    private Rect _fillRect;

    private static readonly Rect _fullUVrect = new Rect(float2.Zero, float2.One);

    public static readonly UI_MaterialMapper TextureMaterialMapper = MapMaterial;

    protected abstract colorX ColorTopLeft { get; }

    protected abstract colorX ColorTopRight { get; }

    protected abstract colorX ColorBottomRight { get; }

    protected abstract colorX ColorBottomLeft { get; }

    /// <summary>
    /// Reports no pre-graphics step; PreGraphicsCompute throws if it is called anyway.
    /// </summary>
    public override bool RequiresPreGraphicsCompute => false;

    public override ValueTask PreGraphicsCompute()
    {
        throw new NotSupportedException();
    }

    protected virtual UI_MaterialMapper MaterialMapper => TextureMaterialMapper;

    protected override void OnAwake()
    {
        base.OnAwake();
        PreserveAspect.Value = true;
        NineSliceSizing.Value = FenrefenEngine.UIX.NineSliceSizing.TextureSize;
        InteractionTarget.Value = true;
        // The default fill covers the whole unit rect, from (0,0) to (1,1).
        FillRect.Value = new Rect(float2.Zero, float2.One);
    }

    protected override void FlagChanges(RectTransform rect)
    {
        rect.MarkChangeDirty();
    }

    protected virtual void PrepareMesh(MeshX mesh)
    {
    }

    protected virtual void UpdateVertex(MeshX mesh, int index)
    {
    }

    public override bool IsPointInside(in float2 point)
    {
        // With InteractionTarget off, no point hits this image; otherwise every tested point
        // counts as inside.
        if (!InteractionTarget.Value)
        {
            return false;
        }
        _ = _sprite?.Texture?.Asset;
        return true;
    }

    public override void PrepareCompute()
    {
        _material = Material.Target;
        _sprite = Sprite.Asset;
        // The null-conditional chain leaves _texture null when the sprite or its texture is
        // missing, instead of throwing.
        _texture = _sprite?.Texture?.Asset;
        _preserveAspect = PreserveAspect;
        _9sliceSizing = NineSliceSizing;
        _flipHorizontally = FlipHorizontally;
        _flipVertically = FlipVertically;
        _fillRect = FillRect;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Only data saved at type version 0 with ZWrite set is migrated, and the material
        // assignment is deferred through OnLoaded until loading finishes.
        if (control.GetTypeVersion(GetType()) == 0 && __legacyZWrite.Value)
        {
            control.OnLoaded(this, delegate
            {
                Material.Target = World.GetDefaultUI_ZWrite();
            }, 0);
        }
    }

    protected static MaterialMap MapMaterial(GraphicsChunk.RenderData renderData, IAssetProvider<Material> baseMaterial, object key, bool usingDefaultMaterial)
    {
        IAssetProvider<ITexture2D> assetProvider = key as IAssetProvider<ITexture2D>;
        // A key that is not a live texture provider passes through as the property block, which is
        // null when the key is not a property block either.
        if (assetProvider == null || assetProvider.IsDestroyed)
        {
            return new MaterialMap(baseMaterial, key as IAssetProvider<MaterialPropertyBlock>);
        }
        if (baseMaterial is UI_UnlitMaterial)
        {
            // Only UI_UnlitMaterial receives the texture through an attached
            // MainTexturePropertyBlock; other materials keep the key as their property block.
            MainTexturePropertyBlock mainTexturePropertyBlock = renderData.AttachPropertyBlock<MainTexturePropertyBlock>();
            mainTexturePropertyBlock.Texture.Target = assetProvider;
            return new MaterialMap(baseMaterial, mainTexturePropertyBlock);
        }
        return new MaterialMap(baseMaterial, key as IAssetProvider<MaterialPropertyBlock>);
    }
}
