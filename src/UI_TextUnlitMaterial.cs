/*
 * Extends the unlit text material with the overlay, rect-clip, color-mask and stencil settings
 * needed to draw it as UI, and exposes those settings through the IUIX_Material interface. OnAwake
 * seeds the stencil and mask defaults, and UpdateKeywords adds RECTCLIP and OVERLAY to the base
 * keywords. UpdateMaterial writes each UI property after the base text properties. Enum and rect
 * values are sent only when their changed flag is set, and reading that flag clears it.
 * GetSyncMember numbers the inherited text members first and this class's ten fields after them.
 */
using FenrefenEngine.Undo;
using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// UI_Text_Unlit material.
/// </summary>
[Category("Assets/Materials/UI/Text")]
public class UI_TextUnlitMaterial : TextUnlitMaterial, IUIX_Material
{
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

    // UI-related properties:

    /// <summary>
    /// Rectangle in local-space of the material.
    /// </summary>
    public Sync<Rect> Rect;

    /// <summary>
    /// Whether to clip to the <see cref="Rect" />.
    /// </summary>
    public Sync<bool> RectClip;

    /// <summary>
    /// UI color mask.
    /// </summary>
    public Sync<ColorMask> ColorMask;

    /// <summary>
    /// UI stencil comparison.
    /// </summary>
    public Sync<StencilComparison> StencilComparison;

    /// <summary>
    /// UI stencil operation.
    /// </summary>
    public Sync<StencilOperation> StencilOperation;

    /// <summary>
    /// UI stencil ID.
    /// </summary>
    public Sync<byte> StencilID;

    /// <summary>
    /// UI stencil write mask.
    /// </summary>
    public Sync<byte> StencilWriteMask;

    /// <summary>
    /// UI stencil read mask.
    /// </summary>
    public Sync<byte> StencilReadMask;

    /// <summary>
    /// Applies the default values.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        // Alpha 0.73 on white leaves the overlay tint uncolored but partly transparent.
        OverlayTint.Value = colorX.White.SetA(0.73f);

        // These defaults leave stenciling without effect. Comparison Always passes every pixel,
        // Keep leaves the stencil buffer as it is, the ID is 0, and both masks are 255, which sets
        // all eight bits. RGBA writes every color channel.
        ColorMask.Value = FenrefenEngine.ColorMask.RGBA;
        StencilComparison.Value = FenrefenEngine.StencilComparison.Always;
        StencilOperation.Value = FenrefenEngine.StencilOperation.Keep;
        StencilID.Value = 0;
        StencilWriteMask.Value = 255;
        StencilReadMask.Value = 255;
        
        // This is set after base.OnAwake, so Front replaces any sidedness default the text base
        // assigns.
        Sidedness.Value = FenrefenEngine.Sidedness.Front;
    }

    protected override Uri ShaderURL => OfficialAssets.Shaders.UI_TextUnlit;

    // interface implementations
    IField<StencilComparison> IUIX_Material.StencilComparison => StencilComparison;
    IField<StencilOperation> IUIX_Material.StencilOperation => StencilOperation;
    IField<byte> IUIX_Material.StencilID => StencilID;
    IField<byte> IUIX_Material.StencilWriteMask => StencilWriteMask;
    IField<byte> IUIX_Material.StencilReadMask => StencilReadMask;
    IField<ColorMask> IUIX_Material.ColorMask => ColorMask;
    IField<Rect> IUIX_Material.Rect => Rect;
    IField<bool> IUIX_Material.RectClip => RectClip;
    /// <summary>
    /// RenderQueue is not declared in this class, so the interface hands out the inherited field.
    /// </summary>
    IField<int> IUIX_Material.RenderQueue => RenderQueue;

    private static MaterialProperty _OverlayTint = new MaterialProperty("_OverlayTint");
    private static MaterialProperty _Rect = new MaterialProperty("_Rect");
    private static MaterialProperty _ColorMask = new MaterialProperty("_ColorMask");
    private static MaterialProperty _StencilComp = new MaterialProperty("_StencilComp");
    private static MaterialProperty _Stencil = new MaterialProperty("_Stencil");
    private static MaterialProperty _StencilOp = new MaterialProperty("_StencilOp");
    private static MaterialProperty _StencilWriteMask = new MaterialProperty("_StencilWriteMask");
    private static MaterialProperty _StencilReadMask = new MaterialProperty("_StencilReadMask");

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
        // RectClip toggles the RECTCLIP keyword, which chooses clipping in the shader, while the
        // rect itself is written in UpdateMaterial.
        keywords.UpdateKeyword("RECTCLIP", RectClip);
        keywords.UpdateKeyword("OVERLAY", Overlay);
    }

    /// <inheritdoc />
    protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
    {
        base.UpdateMaterial(ref writer);
        writer.UpdateColor(_OverlayTint, OverlayTint);
        // GetWasChangedAndClear both tests and resets the flag, so the value is sent once per
        // change. The enum goes to the shader as its underlying numeric value cast to float.
        if (ColorMask.GetWasChangedAndClear())
        {
            writer.SetFloat(_ColorMask, (float)ColorMask.Value);
        }

        if (Rect.GetWasChangedAndClear())
        {
            // The rect is sent as one four-component value taken from its MinMaxExtents.
            writer.SetFloat4(_Rect, Rect.Value.MinMaxExtents);
        }

        if (StencilComparison.GetWasChangedAndClear())
        {
            writer.SetFloat(_StencilComp, (float)StencilComparison.Value);
        }

        if (StencilOperation.GetWasChangedAndClear())
        {
            writer.SetFloat(_StencilOp, (float)StencilOperation.Value);
        }

        // The three byte fields go through UpdateByte on every call, with no changed-flag check
        // written here.
        writer.UpdateByte(_Stencil, StencilID);
        writer.UpdateByte(_StencilWriteMask, StencilWriteMask);
        writer.UpdateByte(_StencilReadMask, StencilReadMask);
    }

    /// <summary>
    /// Creates the ten UI fields after the base text members exist. Each one must be assigned here,
    /// or GetSyncMember would hand out null for it.
    /// </summary>
    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        Overlay = new Sync<bool>();
        OverlayTint = new Sync<colorX>();
        Rect = new Sync<Rect>();
        RectClip = new Sync<bool>();
        ColorMask = new Sync<ColorMask>();
        StencilComparison = new Sync<StencilComparison>();
        StencilOperation = new Sync<StencilOperation>();
        StencilID = new Sync<byte>();
        StencilWriteMask = new Sync<byte>();
        StencilReadMask = new Sync<byte>();
    }

    /// <summary>
    /// Indices 0 to 21 return members inherited from TextUnlitMaterial and its bases, and 22 to 31
    /// return this class's fields in declaration order. When adding a field, update both this
    /// switch and InitializeSyncMembers. Any index outside 0 to 31 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public override ISyncMember GetSyncMember(int index)
    {
        switch (index)
        {
            case 0: return persistent;
            case 1: return updateOrder;
            case 2: return EnabledField;
            case 3: return HighPriorityIntegration;
            case 4: return _shader;
            case 5: return FontAtlas;
            case 6: return TintColor;
            case 7: return OutlineColor;
            case 8: return BackgroundColor;
            case 9: return AutoBackgroundColor;
            case 10: return GlyphRenderMethod;
            case 11: return PixelRange;
            case 12: return FaceDilate;
            case 13: return OutlineThickness;
            case 14: return FaceSoftness;
            case 15: return BlendMode;
            case 16: return Sidedness;
            case 17: return ZWrite;
            case 18: return ZTest;
            case 19: return OffsetFactor;
            case 20: return OffsetUnits;
            case 21: return RenderQueue;
            case 22: return Overlay;
            case 23: return OverlayTint;
            case 24: return Rect;
            case 25: return RectClip;
            case 26: return ColorMask;
            case 27: return StencilComparison;
            case 28: return StencilOperation;
            case 29: return StencilID;
            case 30: return StencilWriteMask;
            case 31: return StencilReadMask;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// This field is static, so one flag is shared by every UI_TextUnlitMaterial through
    /// PropertiesInitialized.
    /// </summary>
    private static bool _propertyInitializationState = false;

    /// <summary>
    /// Creates a new instance of <see cref="UI_TextUnlitMaterial" />.
    /// </summary>
    public static UI_TextUnlitMaterial __New()
    {
        return new UI_TextUnlitMaterial();
    }

    public UI_TextUnlitMaterial()
    {
    }
}
