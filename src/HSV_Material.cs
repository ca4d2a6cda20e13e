/*
 * A stencil-aware UI filter material that sends two float3 values, an offset and a multiplier, to
 * the shader at OfficialAssets.Shaders.HSV. Sync fields are created in InitializeSyncMembers and
 * given defaults in OnAwake. UpdateMaterial writes culling, blend mode, depth test and both
 * vectors through static MaterialProperty handles shared across instances. GetSyncMember maps
 * indices to base members first, then to this class's fields.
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
    public class HSV_Material : SingleShaderUI_StencilMaterial
    {
        /// <summary>
        /// The same queue, 3500, is returned for opaque, cutout and transparent modes.
        /// </summary>
        protected override int? OverrideOpaqueRenderQueue => 3500;

        protected override int? OverrideCutoutRenderQueue => 3500;

        protected override int? OverrideTransparentRenderQueue => 3500;

        /// <summary>
        /// The 0 to 1 range attribute is placed on a float3 field; HSV_Multiply has no range
        /// attribute at all.
        /// </summary>
        [Range(0f, 1f, "0.00")]
        public Sync<float3> HSV_Offset;

        public Sync<float3> HSV_Multiply;

        public Sync<BlendMode> BlendMode;

        public Sync<Sidedness> Sidedness;

        public Sync<ZWrite> ZWrite;

        public Sync<ZTest> ZTest;

        protected override bool OpaqueAutoZWrite => false;

        protected override string CutoutFlag => null!;

        protected override void OnAwake()
        {
            // The assignments here use the Sync objects built by InitializeSyncMembers, which must
            // have run first.
            base.OnAwake();
            // The offset starts at (0.2, 0, 0), so only its first component is nonzero, and the
            // multiplier starts with all three components set to 1.
            HSV_Offset.Value = new float3(0.2f, 0f, 0f);
            HSV_Multiply.Value = new float3(1f, 1f, 1f);
            this.BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
            this.Sidedness.Value = FenrefenEngine.Sidedness.Front;
            this.ZWrite.Value = FenrefenEngine.ZWrite.Auto;
            this.ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
        }

        protected override Uri ShaderURL => OfficialAssets.Shaders.HSV;

        public override bool PropertiesInitialized
        {
            get => _propertyInitializationState;
            protected set => _propertyInitializationState = value;
        }
        /// <summary>
        /// Being static, this flag holds a single initialized state for all HSV_Material instances.
        /// </summary>
        private static bool _propertyInitializationState;
        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            this.HSV_Offset = new Sync<float3>();
            this.HSV_Multiply = new Sync<float3>();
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
            // Culling is rebuilt when either blend mode or sidedness changes, since GetCulling
            // takes both. Only Sidedness.WasChanged is reset, and BlendMode goes to
            // UpdateBlendMode right after.
            if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
            {
                this.Sidedness.WasChanged = false;
                writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
            }
            UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, RenderQueue);
            writer.UpdateZTest(_ZTest, this.ZTest);
            // Both vectors are written as float3 properties on every update, whatever their
            // values.
            writer.UpdateFloat3(_HSVOffset, HSV_Offset);
            writer.UpdateFloat3(_HSVMul, HSV_Multiply);
        }

        private static MaterialProperty _Cull = new MaterialProperty("_Cull");
        private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
        private static MaterialProperty _HSVOffset = new MaterialProperty("_HSVOffset");
        private static MaterialProperty _HSVMul = new MaterialProperty("_HSVMul");

        /// <summary>
        /// Indices 14 to 19 are this class's fields in declaration order after 14 base members.
        /// Indices beyond 19 or below 0 throw ArgumentOutOfRangeException.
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
            14 => this.HSV_Offset,
            15 => this.HSV_Multiply,
            16 => this.BlendMode,
            17 => this.Sidedness,
            18 => this.ZWrite,
            19 => this.ZTest,
            _ => throw new ArgumentOutOfRangeException()
        };

        public static HSV_Material __New() => new HSV_Material();
    }
}
