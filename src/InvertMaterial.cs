/*
 * A stencil-aware UI filter material that sends a single blend amount, Lerp, to the shader at
 * OfficialAssets.Shaders.Invert. InitializeSyncMembers allocates the synced fields, OnAwake gives
 * them defaults, and UpdateKeywords and UpdateMaterial pass blend-mode keywords, culling, depth
 * test and Lerp to the shader. GetSyncMember exposes base members and then this class's fields by
 * index.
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
    public class InvertMaterial : SingleShaderUI_StencilMaterial
    {
        /// <summary>
        /// All three overrides give 3500, so the queue stays the same whichever blend mode is
        /// chosen.
        /// </summary>
        protected override int? OverrideOpaqueRenderQueue => 3500;

        protected override int? OverrideCutoutRenderQueue => 3500;

        protected override int? OverrideTransparentRenderQueue => 3500;

        /// <summary>
        /// Lerp is limited to 0 through 1 in the inspector and starts at 1, the top of that range.
        /// </summary>
        [Range(0f, 1f, "0.00")]
        public Sync<float> Lerp;

        public Sync<BlendMode> BlendMode;

        public Sync<Sidedness> Sidedness;

        public Sync<ZWrite> ZWrite;

        public Sync<ZTest> ZTest;

        protected override bool OpaqueAutoZWrite => false;

        protected override string CutoutFlag => null!;

        protected override void OnAwake()
        {
            // The Sync objects used below are created by InitializeSyncMembers, so that method
            // must run before this one.
            base.OnAwake();
            Lerp.Value = 1f;
            this.BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
            this.Sidedness.Value = FenrefenEngine.Sidedness.Front;
            this.ZWrite.Value = FenrefenEngine.ZWrite.Auto;
            this.ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
        }

        protected override Uri ShaderURL => OfficialAssets.Shaders.Invert;

        public override bool PropertiesInitialized
        {
            get => _propertyInitializationState;
            protected set => _propertyInitializationState = value;
        }
        /// <summary>
        /// The flag is static, so one initialized state covers every InvertMaterial instance.
        /// </summary>
        private static bool _propertyInitializationState;
        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            this.Lerp = new Sync<float>();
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
            // GetCulling uses both sidedness and blend mode, so a change to either one recomputes
            // _Cull. Only Sidedness.WasChanged is cleared at this point.
            if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
            {
                this.Sidedness.WasChanged = false;
                writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
            }
            UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, RenderQueue);
            writer.UpdateZTest(_ZTest, this.ZTest);
            // Lerp is written on every call; the writer's UpdateFloat decides what actually
            // changes.
            writer.UpdateFloat(_Lerp, Lerp);
        }

        private static MaterialProperty _Cull = new MaterialProperty("_Cull");
        private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
        private static MaterialProperty _Lerp = new MaterialProperty("_Lerp");

        /// <summary>
        /// Indices 0 to 13 are base members and 14 to 18 are this class's fields in declaration
        /// order; any other index throws.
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
            14 => this.Lerp,
            15 => this.BlendMode,
            16 => this.Sidedness,
            17 => this.ZWrite,
            18 => this.ZTest,
            _ => throw new ArgumentOutOfRangeException()
        };

        public static InvertMaterial __New() => new InvertMaterial();
    }
}
