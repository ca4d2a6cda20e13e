/*
 * Drives the UI_CircleSegment shader from a stencil-capable UI material, covering fill, outline
 * and overlay tints, blending, culling, depth test and depth offset. OnAwake seeds defaults, and
 * UpdateKeywords sets the blend-mode keywords and OVERLAY. UpdateMaterial writes culling, blend
 * state, colors, depth test and offsets to the writer. GetSyncMember lists the inherited rect,
 * stencil and render-queue members before this class's fields, and OnLoading re-tags the overlay
 * tint as sRGB for data saved without the ColorManagement feature flag.
 */
using FenrefenEngine.Undo;
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// UI_CircleSegment custom engine material component.
/// </summary>
[Category("Assets/Materials/UI/Circle Segment")]
public class UI_CircleSegment : SingleShaderUI_StencilMaterial
{
    public Sync<colorX> FillTint;
    public Sync<colorX> OutlineTint;
    public Sync<bool> Overlay;
    public Sync<colorX> OverlayTint;
    public Sync<BlendMode> BlendMode;
    public Sync<Sidedness> Sidedness;
    public Sync<ZWrite> ZWrite;
    public Sync<ZTest> ZTest;

    public Sync<float> OffsetFactor;

    public Sync<float> OffsetUnits;

    /// <summary>
    /// Seeds the defaults for a new instance after the base defaults have run. Overlay,
    /// OffsetFactor and OffsetUnits are not assigned here.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        FillTint.Value = colorX.White;
        OutlineTint.Value = colorX.White;
        // White with alpha 0.73 keeps the overlay tint's RGB at 1,1,1 but makes it partly
        // transparent.
        OverlayTint.Value = colorX.White.SetA(0.73f);

        BlendMode.Value = FenrefenEngine.BlendMode.Alpha;
        ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
        Sidedness.Value = FenrefenEngine.Sidedness.Auto;
        ZWrite.Value = FenrefenEngine.ZWrite.Auto;
    }

    protected override Uri ShaderURL => OfficialAssets.Shaders.UI_CircleSegment;

    private static MaterialProperty _FillTint = new MaterialProperty("_FillTint");
    private static MaterialProperty _OutlineTint = new MaterialProperty("_OutlineTint");
    private static MaterialProperty _OverlayTint = new MaterialProperty("_OverlayTint");
    private static MaterialProperty _Cull = new MaterialProperty("_Cull");
    private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
    private static MaterialProperty _Rect = new MaterialProperty("_Rect");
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

    /// <inheritdoc />
    protected override void UpdateKeywords(ShaderKeywords keywords)
    {
        base.UpdateKeywords(keywords);

        SetBlendModeKeywords(keywords, BlendMode);

        keywords.UpdateKeyword("OVERLAY", Overlay);
    }

    /// <inheritdoc />
    protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
    {
        base.UpdateMaterial(ref writer);
        // Culling depends on both sidedness and blend mode, so a change to either one rewrites
        // _Cull. Only Sidedness's flag is cleared here, so BlendMode's flag is still set when
        // BlendMode is passed to UpdateBlendMode below.
        if (BlendMode.WasChanged || Sidedness.WasChanged)
        {
            Sidedness.WasChanged = false;
            writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
        }

        UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
        writer.UpdateColor(_FillTint, FillTint);
        writer.UpdateColor(_OutlineTint, OutlineTint);
        writer.UpdateColor(_OverlayTint, OverlayTint);
        writer.UpdateZTest(_ZTest, ZTest);
        writer.UpdateFloat(_OffsetFactor, OffsetFactor);
        writer.UpdateFloat(_OffsetUnits, OffsetUnits);
    }

    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        FillTint = new Sync<colorX>();
        OutlineTint = new Sync<colorX>();
        Overlay = new Sync<bool>();
        OverlayTint = new Sync<colorX>();
        BlendMode = new Sync<BlendMode>();
        Sidedness = new Sync<Sidedness>();
        ZWrite = new Sync<ZWrite>();
        ZTest = new Sync<ZTest>();
        OffsetFactor = new Sync<float>();
        OffsetUnits = new Sync<float>();
    }

    /// <summary>
    /// Indices 4 to 12 return inherited rect, stencil and render-queue members, and index 13
    /// returns the shader reference. Indices 14 to 23 follow this class's field order. Any index
    /// above 23 or below 0 throws ArgumentOutOfRangeException.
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
            case 14: return FillTint;
            case 15: return OutlineTint;
            case 16: return Overlay;
            case 17: return OverlayTint;
            case 18: return BlendMode;
            case 19: return Sidedness;
            case 20: return ZWrite;
            case 21: return ZTest;
            case 22: return OffsetFactor;
            case 23: return OffsetUnits;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// This field is static, so it is shared by all UI_CircleSegment instances.
    /// </summary>
    private static bool _propertyInitializationState = false;

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Only data loaded without a ColorManagement feature flag value gets this conversion. The
        // check is deferred through OnLoaded so it reads BlendMode after loading has filled it in.
        // For example, a loaded Additive segment has its OverlayTint re-tagged as sRGB, while an
        // Alpha segment keeps its tint unchanged.
        if (!control.GetFeatureFlag("ColorManagement").HasValue)
        {
            control.OnLoaded(this, () =>
            {
                if (BlendMode.Value == FenrefenEngine.BlendMode.Additive || BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
                {
                    OverlayTint.Value = OverlayTint.Value.SetProfile(ColorProfile.sRGB);
                }
            });
        }
    }

    /// <summary>
    /// Creates a new instance of <see cref="UI_CircleSegment" />.
    /// </summary>
    public static UI_CircleSegment __New()
    {
        return new UI_CircleSegment();
    }
}
