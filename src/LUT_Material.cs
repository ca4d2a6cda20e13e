/*
 * A stencil-aware UI filter material that sends two 3D textures and a blend amount (Lerp) to the
 * shader at OfficialAssets.Shaders.LUT, and sets the LERP and SRGB keywords. Each keyword has a
 * cached last state that OnMaterialReinitialize resets to null, so the next keyword pass sets it
 * again. OnAwake gives defaults only to depth test, sidedness, depth writes and UseSRGB; BlendMode
 * and Lerp keep their initial Sync values. GetSyncMember maps base members first and this class's
 * fields after them.
 */
using System;
using SkyFrost.Base;
using Renderite.Shared;
using Elements.Core;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0169, CS1591, CS8618, CS0108

namespace FenrefenEngine
{
    [Category("Assets/Materials/Filters")]
    public class LUT_Material : SingleShaderUI_StencilMaterial
    {
        /// <summary>
        /// The primary and secondary 3D lookup textures are written each update with no
        /// color-profile arguments, unlike the gradient texture in the grayscale filter.
        /// </summary>
        public AssetRef<Texture3D> LUT;

        public AssetRef<Texture3D> SecondaryLUT;

        public Sync<bool> UseSRGB;

        [Range(0f, 1f, "0.00")]
        public Sync<float> Lerp;

        public Sync<BlendMode> BlendMode;

        public Sync<Sidedness> Sidedness;

        public Sync<ZWrite> ZWrite;

        public Sync<ZTest> ZTest;

        /// <summary>
        /// All three queue overrides return 3500, so the render queue does not change with blend
        /// mode.
        /// </summary>
        protected override int? OverrideOpaqueRenderQueue => 3500;

        protected override int? OverrideCutoutRenderQueue => 3500;

        protected override int? OverrideTransparentRenderQueue => 3500;

        protected override bool OpaqueAutoZWrite => false;

        protected override string CutoutFlag => null!;

        protected override Uri ShaderURL => OfficialAssets.Shaders.LUT;

        public override bool PropertiesInitialized
        {
            get => _propertyInitializationState;
            protected set => _propertyInitializationState = value;
        }
        private static bool _propertyInitializationState;
        /// <summary>
        /// These hold the last keyword state sent for LERP and SRGB; null means not yet sent, which
        /// is distinct from both true and false.
        /// </summary>
        private bool? _lastLerp;
        private bool? _lastSRGB;

        protected override void OnAwake()
        {
            base.OnAwake();
            // Unlike the other filters, sidedness defaults to Auto and depth writes to Off here.
            this.ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
            this.Sidedness.Value = FenrefenEngine.Sidedness.Auto;
            this.ZWrite.Value = FenrefenEngine.ZWrite.Off;
            UseSRGB.Value = true;
        }
        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            LUT = new AssetRef<Texture3D>();
            SecondaryLUT = new AssetRef<Texture3D>();
            UseSRGB = new Sync<bool>();
            Lerp = new Sync<float>();
            this.BlendMode = new Sync<BlendMode>();
            this.Sidedness = new Sync<Sidedness>();
            this.ZWrite = new Sync<ZWrite>();
            this.ZTest = new Sync<ZTest>();
        }

        protected override void OnMaterialReinitialize()
        {
            base.OnMaterialReinitialize();
            // Clearing both caches makes UpdateKeyword treat the next value as new, even if it
            // matches the state set before reinitialization.
            _lastLerp = null;
            _lastSRGB = null;
        }

        protected override void UpdateKeywords(ShaderKeywords keywords)
        {
            base.UpdateKeywords(keywords);
            SetBlendModeKeywords(keywords, this.BlendMode);
            // Keywords are only revisited when their source field changed. LERP is on for any Lerp
            // above zero: 0 gives false, while 0.25 or 1 give true.
            if (Lerp.WasChanged)
            {
                keywords.UpdateKeyword("LERP", ref _lastLerp, Lerp.Value > 0f);
            }
            if (UseSRGB.WasChanged)
            {
                keywords.UpdateKeyword("SRGB", ref _lastSRGB, UseSRGB.Value);
            }
        }

        protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
        {
            base.UpdateMaterial(ref writer);
            // A change in either blend mode or sidedness recomputes culling, and only
            // Sidedness.WasChanged is cleared here.
            if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
            {
                this.Sidedness.WasChanged = false;
                writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
            }
            UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, RenderQueue);
            writer.UpdateZTest(_ZTest, this.ZTest);
            writer.UpdateTexture(_LUT, LUT);
            writer.UpdateTexture(_SecondaryLUT, SecondaryLUT);
            writer.UpdateFloat(_Lerp, Lerp);
        }

        private static MaterialProperty _Cull = new MaterialProperty("_Cull");
        private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
        private static MaterialProperty _LUT = new MaterialProperty("_LUT");
        private static MaterialProperty _SecondaryLUT = new MaterialProperty("_SecondaryLUT");
        private static MaterialProperty _Lerp = new MaterialProperty("_Lerp");

        /// <summary>
        /// Indices 14 to 21 follow field declaration order after 14 base members, and any index
        /// outside 0 to 21 throws ArgumentOutOfRangeException.
        /// </summary>
        public override ISyncMember GetSyncMember(int index) => index switch
        {
            0 => this.persistent,
            1 => this.updateOrder,
            2 => this.EnabledField,
            3 => this.HighPriorityIntegration,
            4 => this.Rect,
            5 => this.RectClip,
            6 => this.ColorMask,
            7 => this.StencilComparison,
            8 => this.StencilOperation,
            9 => this.StencilID,
            10 => this.StencilWriteMask,
            11 => this.StencilReadMask,
            12 => this.RenderQueue,
            13 => this._shader,
            14 => this.LUT,
            15 => this.SecondaryLUT,
            16 => this.UseSRGB,
            17 => this.Lerp,
            18 => this.BlendMode,
            19 => this.Sidedness,
            20 => this.ZWrite,
            21 => this.ZTest,
            _ => throw new ArgumentOutOfRangeException()
        };

        public static LUT_Material __New() => new LUT_Material();
    }
}
