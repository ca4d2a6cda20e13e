using FenrefenEngine.Undo;
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// UI_Unlit custom engine material component.
/// </summary>
[Category("Assets/Materials/UI")]
public class UI_UnlitMaterial : SingleShaderUI_StencilMaterial, ICommonMaterial
{
    // material textures and multipliers
    /// <summary>
    /// Main texture.
    /// </summary>
    public AssetRef<ITexture2D> Texture;
    /// <summary>
    /// Main texture scaling multiplier.
    /// </summary>
    public Sync<float2> TextureScale;
    /// <summary>
    /// Main texture offset.
    /// </summary>
    public Sync<float2> TextureOffset;
    /// <summary>
    /// Color multiplier.
    /// </summary>
    public Sync<colorX> Tint;

    /// <summary>
    /// Whether the material is set as overlay.
    /// Overlay materials show up on top of all other content.
    /// Useful for UI in 3D space.
    /// </summary>
    public Sync<bool> Overlay;

    /// <summary>
    /// The color to multiply with when drawn over other meshes.
    /// </summary>
    public Sync<colorX> OverlayTint;

    /// <summary>
    /// Threshold tolerance for <see cref="AlphaClip" />.
    /// </summary>
    [Range(0, 1, "0.##")]
    public Sync<float> AlphaCutoff;

    /// <summary>
    /// Whether to discard the pixels below <see cref="AlphaCutoff" />.
    /// </summary>
    public Sync<bool> AlphaClip;

    /// <summary>
    /// Texture/tint drawing mode.
    /// </summary>
    public Sync<UnlitTextureMode> TextureMode;

    /// <summary>
    /// Mask texture.
    /// </summary>
    public AssetRef<ITexture2D> MaskTexture;
    /// <summary>
    /// Mask texture scaling multiplier.
    /// </summary>
    public Sync<float2> MaskScale;
    /// <summary>
    /// Mask texture offset.
    /// </summary>
    public Sync<float2> MaskOffset;
    /// <summary>
    /// The mask texture drawing mode.
    /// </summary>
    public Sync<MaskTextureMode> MaskMode;

    /// <summary>
    /// Material blend mode.
    /// </summary>
    public Sync<BlendMode> BlendMode;
    /// <summary>
    /// Material sidedness.
    /// </summary>
    public Sync<Sidedness> Sidedness;
    /// <summary>
    /// Material depth write mode.
    /// Allows the object to be transparent while also writing to the depth buffer.
    /// </summary>
    public Sync<ZWrite> ZWrite;
    /// <summary>
    /// Material depth test mode.
    /// Defines how the renderer compares the depth of the material with the depth buffer.
    /// </summary>
    public Sync<ZTest> ZTest;

    /// <summary>
    /// Depth offset scale factor.
    /// </summary>
    public Sync<float> OffsetFactor;

    /// <summary>
    /// Depth offset scale units.
    /// </summary>
    public Sync<float> OffsetUnits;

    /// <summary>
    /// Version 2 marks data whose depth offset has been upgraded by OnLoading; older saves are
    /// converted on load.
    /// </summary>
    public override int Version => 2;

    /// <summary>
    /// Last keyword states sent to the shader; null means unknown, so the next update writes the
    /// keyword whatever its value.
    /// </summary>
    private bool? _normalMap;
    private bool? _lerpColor;
    private bool? _lastMaskMul;
    private bool? _lastMaskClip;

    /// <inheritdoc />
    protected override void OnAwake()
    {
        base.OnAwake();

        AlphaClip.Value = true;
        // With clipping on, pixels with alpha below 0.01 are discarded, which drops almost fully
        // transparent pixels.
        AlphaCutoff.Value = 0.01f;

        TextureScale.Value = float2.One;
        MaskScale.Value = float2.One;

        Tint.Value = colorX.White;
        OverlayTint.Value = colorX.White.SetA(0.73f);

        BlendMode.Value = FenrefenEngine.BlendMode.Alpha;
        Sidedness.Value = FenrefenEngine.Sidedness.Front;
        ZWrite.Value = FenrefenEngine.ZWrite.Auto;
        ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;

        TextureMode.Value = UnlitTextureMode.DirectColor;
    }

    protected override Uri ShaderURL => OfficialAssets.Shaders.UI_Unlit;

    // ICommonMaterial
    colorX ICommonMaterial.Color
    {
        get => Tint;
        set => Tint.Value = value;
    }

    float2 ICommonMaterial.TextureScale
    {
        get => TextureScale;
        set => TextureScale.Value = value;
    }

    float2 ICommonMaterial.TextureOffset
    {
        get => TextureOffset;
        set => TextureOffset.Value = value;
    }

    /// <summary>
    /// This material has no normal map, so the normal-related ICommonMaterial members return fixed
    /// neutral values and ignore writes.
    /// </summary>
    float ICommonMaterial.NormalScale
    {
        get => 1.0f;
        set { }
    }

    float2 ICommonMaterial.NormalTextureScale
    {
        get => float2.One;
        set { }
    }

    float2 ICommonMaterial.NormalTextureOffset
    {
        get => float2.Zero;
        set { }
    }

    IAssetProvider<ITexture2D> ICommonMaterial.MainTexture
    {
        get => Texture.Target;
        set => Texture.Target = value;
    }

    IAssetProvider<ITexture2D> ICommonMaterial.NormalMap
    {
        get => null;
        set { }
    }

    private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");
    private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");
    private static MaterialProperty _Tint = new MaterialProperty("_Tint");
    private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");
    private static MaterialProperty _OverlayTint = new MaterialProperty("_OverlayTint");
    private static MaterialProperty _MaskTex = new MaterialProperty("_MaskTex");
    private static MaterialProperty _MaskTex_ST = new MaterialProperty("_MaskTex_ST");
    private static MaterialProperty _Cull = new MaterialProperty("_Cull");
    private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
    private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");
    private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

    /// <inheritdoc />
    public override bool PropertiesInitialized
    {
        get
        {
            return _propertyInitializationState;
        }
        protected set
        {
            _propertyInitializationState = value;
        }
    }

    /// <summary>
    /// After the material is rebuilt, the shader holds none of the old keywords, so clearing the
    /// cached states forces every keyword to be sent again.
    /// </summary>
    protected override void OnMaterialReinitialize()
    {
        base.OnMaterialReinitialize();
        // mark keywords dirty
        _normalMap = null;
        _lerpColor = null;
        _lastMaskMul = null;
        _lastMaskClip = null;
    }

    /// <inheritdoc />
    protected override void UpdateKeywords(ShaderKeywords keywords)
    {
        base.UpdateKeywords(keywords);

        keywords.UpdateKeyword("ALPHACLIP", AlphaClip);

        keywords.UpdateKeyword("OVERLAY", Overlay);

        // The texture-mode keywords are written only when the mode changes or the keywords are
        // first set up. The two keywords are mutually exclusive, and DirectColor enables neither.
        if (TextureMode.GetWasChangedAndClear() || keywords.NeedsInitialization)
        {
            keywords.UpdateKeyword("TEXTURE_NORMALMAP", ref _normalMap, TextureMode.Value == UnlitTextureMode.NormalMap);
            keywords.UpdateKeyword("TEXTURE_LERPCOLOR", ref _lerpColor, TextureMode.Value == UnlitTextureMode.LerpColor);
        }

        // Mask keywords depend on both the texture reference and the mode. With no mask texture
        // both are off whatever MaskMode says.
        if (MaskTexture.WasChanged || MaskMode.WasChanged || keywords.NeedsInitialization)
        {
            // Only MaskMode's flag is cleared here; MaskTexture's flag is left for the texture
            // upload in UpdateMaterial.
            MaskMode.WasChanged = false;
            bool mask = MaskTexture.Target != null;
            keywords.UpdateKeyword("_MASK_TEXTURE_MUL", ref _lastMaskMul, mask && MaskMode.Value == MaskTextureMode.MultiplyAlpha);
            keywords.UpdateKeyword("_MASK_TEXTURE_CLIP", ref _lastMaskClip, mask && MaskMode.Value == MaskTextureMode.AlphaClip);
        }
    }

    /// <inheritdoc />
    protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
    {
        base.UpdateMaterial(ref writer);
        // Both inputs affect culling, so it is recomputed when either changes. Only Sidedness is
        // cleared, because UpdateBlendMode reads BlendMode's change flag next.
        if (BlendMode.WasChanged || Sidedness.WasChanged)
        {
            Sidedness.WasChanged = false;
            writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
        }

        UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
        // Main texture keeps its color data unchanged; an empty reference shows the dark checker
        // texture.
        writer.UpdateTexture(_MainTex, Texture, ColorProfile.Linear, ColorProfileRequirement.NoChange, Engine.AssetManager.DarkCheckerTexture);
        writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
        writer.UpdateColor(_Tint, Tint);
        writer.UpdateColor(_OverlayTint, OverlayTint);
        writer.UpdateFloat(_Cutoff, AlphaCutoff);
        // No fallback for the mask; the mask keywords above already turn masking off when it is
        // empty.
        writer.UpdateTexture(_MaskTex, MaskTexture, ColorProfile.Linear, ColorProfileRequirement.Default, null);
        writer.UpdateST(_MaskTex_ST, MaskScale, MaskOffset);
        writer.UpdateFloat(_OffsetFactor, OffsetFactor);
        writer.UpdateFloat(_OffsetUnits, OffsetUnits);
        writer.UpdateZTest(_ZTest, ZTest);
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Pre-version-2 data with ZWrite On and both offsets at 1 gets OffsetUnits raised to 100.
        // The check and the write wait until loading finishes, so they see the loaded values.
        if (control.GetTypeVersion(GetType()) < 2)
        {
            control.OnLoaded(this, () =>
            {
                if (ZWrite.Value == FenrefenEngine.ZWrite.On && OffsetFactor.Value == 1f && OffsetUnits.Value == 1f)
                {
                    OffsetUnits.Value = 100f;
                }
            });
        }
        // Saves from before ColorManagement treated tints as sRGB in additive and multiply modes.
        // Tagging both tints keeps their appearance.
        if (!control.GetFeatureFlag("ColorManagement").HasValue)
        {
            control.OnLoaded(this, () =>
            {
                if (BlendMode.Value == FenrefenEngine.BlendMode.Additive || BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
                {
                    Tint.Value = Tint.Value.SetProfile(ColorProfile.sRGB);
                    OverlayTint.Value = OverlayTint.Value.SetProfile(ColorProfile.sRGB);
                }
            });
        }
    }

    /// <inheritdoc />
    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        Texture = new AssetRef<ITexture2D>();
        TextureScale = new Sync<float2>();
        TextureOffset = new Sync<float2>();
        Tint = new Sync<colorX>();
        Overlay = new Sync<bool>();
        OverlayTint = new Sync<colorX>();
        AlphaCutoff = new Sync<float>();
        AlphaClip = new Sync<bool>();
        TextureMode = new Sync<UnlitTextureMode>();
        MaskTexture = new AssetRef<ITexture2D>();
        MaskScale = new Sync<float2>();
        MaskOffset = new Sync<float2>();
        MaskMode = new Sync<MaskTextureMode>();
        BlendMode = new Sync<BlendMode>();
        Sidedness = new Sync<Sidedness>();
        ZWrite = new Sync<ZWrite>();
        ZTest = new Sync<ZTest>();
        OffsetFactor = new Sync<float>();
        OffsetUnits = new Sync<float>();
    }

    /// <summary>
    /// The layout is fixed: 4 to 13 come from the base classes, 14 to 32 from this type. Reordering
    /// breaks existing data.
    /// </summary>
    public override ISyncMember GetSyncMember(int index)
    {
        switch (index)
        {
            case 0: return persistent;
            case 1: return updateOrder;
            case 2: return EnabledField;
            case 3: return HighPriorityIntegration;
            case 4: return Rect;
            case 5: return RectClip;
            case 6: return ColorMask;
            case 7: return StencilComparison;
            case 8: return StencilOperation;
            case 9: return StencilID;
            case 10: return StencilWriteMask;
            case 11: return StencilReadMask;
            case 12: return RenderQueue;
            case 13: return _shader;
            case 14: return Texture;
            case 15: return TextureScale;
            case 16: return TextureOffset;
            case 17: return Tint;
            case 18: return Overlay;
            case 19: return OverlayTint;
            case 20: return AlphaCutoff;
            case 21: return AlphaClip;
            case 22: return TextureMode;
            case 23: return MaskTexture;
            case 24: return MaskScale;
            case 25: return MaskOffset;
            case 26: return MaskMode;
            case 27: return BlendMode;
            case 28: return Sidedness;
            case 29: return ZWrite;
            case 30: return ZTest;
            case 31: return OffsetFactor;
            case 32: return OffsetUnits;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Static, so the initialized flag applies to the type as a whole.
    /// </summary>
    private static bool _propertyInitializationState = false;

    /// <summary>
    /// Creates a new instance of <see cref="UI_UnlitMaterial" />.
    /// </summary>
    public static UI_UnlitMaterial __New()
    {
        return new UI_UnlitMaterial();
    }
}
