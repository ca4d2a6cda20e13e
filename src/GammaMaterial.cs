/*
 * A stencil-aware UI filter material that sends one float, Gamma, to the shader at
 * OfficialAssets.Shaders.Gamma. InitializeSyncMembers creates the synced fields and OnAwake fills
 * them with defaults. UpdateKeywords and UpdateMaterial then write blend-mode keywords, culling,
 * depth test and Gamma through static MaterialProperty handles that every instance shares.
 * GetSyncMember exposes the base members followed by this class's fields, by index.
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
    public class GammaMaterial : SingleShaderUI_StencilMaterial
    {
        /// <summary>
        /// All three queue overrides return 3500, so opaque, cutout and transparent blend modes all
        /// get the same render queue.
        /// </summary>
        protected override int? OverrideOpaqueRenderQueue => 3500;

        protected override int? OverrideCutoutRenderQueue => 3500;

        protected override int? OverrideTransparentRenderQueue => 3500;

        /// <summary>
        /// The inspector limits this to 0.1 through 10, shown with two decimals, and OnAwake sets
        /// it to 2.2.
        /// </summary>
        [Range(0.1f, 10f, "0.00")]
        public Sync<float> Gamma;

        public Sync<BlendMode> BlendMode;

        public Sync<Sidedness> Sidedness;

        public Sync<ZWrite> ZWrite;

        public Sync<ZTest> ZTest;

        protected override bool OpaqueAutoZWrite => false;

        protected override string CutoutFlag => null!;

        protected override void OnAwake()
        {
            // The assignments below dereference the Sync objects made in InitializeSyncMembers, so
            // that method must run before this one.
            base.OnAwake();
            Gamma.Value = 2.2f;
            this.BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
            this.Sidedness.Value = FenrefenEngine.Sidedness.Front;
            this.ZWrite.Value = FenrefenEngine.ZWrite.Auto;
            this.ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
        }

        protected override Uri ShaderURL => OfficialAssets.Shaders.Gamma;

        public override bool PropertiesInitialized
        {
            get => _propertyInitializationState;
            protected set => _propertyInitializationState = value;
        }
        /// <summary>
        /// Because the field is static, the initialized flag is a single value shared by every
        /// GammaMaterial, not one per object.
        /// </summary>
        private static bool _propertyInitializationState;
        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            this.Gamma = new Sync<float>();
            this.BlendMode = new Sync<BlendMode>();
            this.Sidedness = new Sync<Sidedness>();
            this.ZWrite = new Sync<ZWrite>();
            this.ZTest = new Sync<ZTest>();
        }

        protected override void UpdateKeywords(ShaderKeywords keywords)
        {
            base.UpdateKeywords(keywords);
            SetBlendModeKeywords(keywords, this.BlendMode);
        }

        protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
        {
            base.UpdateMaterial(ref writer);
            // Culling depends on both sidedness and blend mode, so a change to either one
            // recomputes _Cull. Only Sidedness.WasChanged is cleared here, and BlendMode is passed
            // unchanged to UpdateBlendMode next.
            if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
            {
                this.Sidedness.WasChanged = false;
                writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
            }
            UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, RenderQueue);
            writer.UpdateZTest(_ZTest, this.ZTest);
            writer.UpdateFloat(_Gamma, Gamma);
        }

        private static MaterialProperty _Cull = new MaterialProperty("_Cull");
        private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
        private static MaterialProperty _Gamma = new MaterialProperty("_Gamma");

        /// <summary>
        /// Indices 0 to 13 return base members and 14 to 18 return this class's fields in
        /// declaration order. Any other index throws ArgumentOutOfRangeException.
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
            14 => this.Gamma,
            15 => this.BlendMode,
            16 => this.Sidedness,
            17 => this.ZWrite,
            18 => this.ZTest,
            _ => throw new ArgumentOutOfRangeException()
        };

        public static GammaMaterial __New() => new GammaMaterial();
    }
}
