/*
 * A stencil-aware UI filter material that sends the shader three per-channel ratios, a blend
 * amount (Lerp) and an optional gradient texture. InitializeSyncMembers creates the synced fields
 * and OnAwake then assigns defaults. UpdateKeywords toggles the GRADIENT keyword from the texture
 * reference. UpdateMaterial writes culling, blend mode, depth test, the four floats and the
 * texture through static MaterialProperty handles that all instances share. GetSyncMember lists
 * base members first and this class's fields after them.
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
    public class GrayscaleMaterial : SingleShaderUI_StencilMaterial
    {
        /// <summary>
        /// Each of the three queue overrides is 3500, so the render queue does not vary with blend
        /// mode.
        /// </summary>
        protected override int? OverrideOpaqueRenderQueue => 3500;

        protected override int? OverrideCutoutRenderQueue => 3500;

        protected override int? OverrideTransparentRenderQueue => 3500;

        /// <summary>
        /// Each ratio is limited to 0 through 1 in the inspector; nothing here checks that the
        /// three ratios sum to any particular total.
        /// </summary>
        [Range(0f, 1f, "0.00")]
        public Sync<float> RatioRed;

        [Range(0f, 1f, "0.00")]
        public Sync<float> RatioGreen;

        [Range(0f, 1f, "0.00")]
        public Sync<float> RatioBlue;

        [Range(0f, 1f, "0.00")]
        public Sync<float> Lerp;

        /// <summary>
        /// When this reference is set or cleared, UpdateKeywords switches GRADIENT, and
        /// UpdateMaterial sends it with an sRGB color profile and AssetManager.DarkCheckerTexture
        /// as the last argument.
        /// </summary>
        public AssetRef<ITexture2D> Gradient;

        public Sync<BlendMode> BlendMode;

        public Sync<Sidedness> Sidedness;

        public Sync<ZWrite> ZWrite;

        public Sync<ZTest> ZTest;

        protected override bool OpaqueAutoZWrite => false;

        protected override string CutoutFlag => null!;

        protected override void OnAwake()
        {
            // The Sync objects assigned below come from InitializeSyncMembers, which must
            // therefore have run first.
            base.OnAwake();
            // These defaults add up to exactly 1.0 (0.3 + 0.59 + 0.11), and Lerp starts at 1, the
            // top of its range.
            RatioRed.Value = 0.3f;
            RatioGreen.Value = 0.59f;
            RatioBlue.Value = 0.11f;
            Lerp.Value = 1f;
            this.BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
            this.Sidedness.Value = FenrefenEngine.Sidedness.Front;
            this.ZWrite.Value = FenrefenEngine.ZWrite.Auto;
            this.ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
        }

        protected override Uri ShaderURL => OfficialAssets.Shaders.Grayscale;

        public override bool PropertiesInitialized
        {
            get => _propertyInitializationState;
            protected set => _propertyInitializationState = value;
        }
        /// <summary>
        /// This flag is static, so every GrayscaleMaterial reads and writes the same initialized
        /// state.
        /// </summary>
        private static bool _propertyInitializationState;
        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            this.RatioRed = new Sync<float>();
            this.RatioGreen = new Sync<float>();
            this.RatioBlue = new Sync<float>();
            this.Lerp = new Sync<float>();
            this.Gradient = new AssetRef<ITexture2D>();
            this.BlendMode = new Sync<BlendMode>();
            this.Sidedness = new Sync<Sidedness>();
            this.ZWrite = new Sync<ZWrite>();
            this.ZTest = new Sync<ZTest>();
        }

        protected override void UpdateKeywords(ShaderKeywords keywords)
        {
            base.UpdateKeywords(keywords);
            SetBlendModeKeywords(keywords, this.BlendMode);
            keywords.UpdateKeyword<ITexture2D>("GRADIENT", Gradient);
        }

        protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
        {
            base.UpdateMaterial(ref writer);
            // A change to either input recomputes culling, because GetCulling uses both of them.
            // Only Sidedness has its changed flag cleared here.
            if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
            {
                this.Sidedness.WasChanged = false;
                writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
            }
            UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, RenderQueue);
            writer.UpdateZTest(_ZTest, this.ZTest);
            // Every float and the texture are handed to the writer on each call; any filtering of
            // unchanged values happens inside the writer's Update methods.
            writer.UpdateFloat(_Lerp, Lerp);
            writer.UpdateFloat(_RatioR, RatioRed);
            writer.UpdateFloat(_RatioG, RatioGreen);
            writer.UpdateFloat(_RatioB, RatioBlue);
            writer.UpdateTexture(_Gradient, Gradient, ColorProfile.sRGB, ColorProfileRequirement.NoChange, AssetManager.DarkCheckerTexture);
        }

        private static MaterialProperty _Cull = new MaterialProperty("_Cull");
        private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
        private static MaterialProperty _Lerp = new MaterialProperty("_Lerp");
        private static MaterialProperty _RatioR = new MaterialProperty("_RatioR");
        private static MaterialProperty _RatioG = new MaterialProperty("_RatioG");
        private static MaterialProperty _RatioB = new MaterialProperty("_RatioB");
        private static MaterialProperty _Gradient = new MaterialProperty("_Gradient");

        /// <summary>
        /// Indices 14 to 22 follow the field declaration order, with 0 to 13 taken by base members.
        /// Moving an arm changes which member that index returns, and any index outside 0 to 22
        /// throws.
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
            14 => this.RatioRed,
            15 => this.RatioGreen,
            16 => this.RatioBlue,
            17 => this.Lerp,
            18 => this.Gradient,
            19 => this.BlendMode,
            20 => this.Sidedness,
            21 => this.ZWrite,
            22 => this.ZTest,
            _ => throw new ArgumentOutOfRangeException()
        };

        public static GrayscaleMaterial __New() => new GrayscaleMaterial();
    }
}
