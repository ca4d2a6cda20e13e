/*
 * Configures a reflection shader that samples a supplied reflection texture, which a normal map
 * can distort, with tint and blending taken from synced settings. UpdateKeywords makes the keyword
 * choices for blend mode, normal map and tint. UpdateMaterial pushes culling, blending, texture,
 * tint and depth-offset values to the material. Loading an older save adjusts the tint after load,
 * so colors kept as linear under Additive or Multiply blending are still read that way.
 */
using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Assets/Materials/Special")]
    public class ReflectionMaterial : SingleShaderMaterialProvider
    {
        /// <summary>
        /// Static, so this initialization flag is shared by every instance of this material.
        /// </summary>
        private static bool _propertyInitializationState = false;

        protected override Uri ShaderURL => OfficialAssets.Shaders.Reflection;

        private static MaterialProperty _Cull = new MaterialProperty("_Cull");
        private static MaterialProperty _ReflectionTex = new MaterialProperty("_ReflectionTex");
        private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");
        private static MaterialProperty _Distort = new MaterialProperty("_Distort");
        private static MaterialProperty _Color = new MaterialProperty("_Color");
        private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");
        private static MaterialProperty _NormalMap_ST = new MaterialProperty("_NormalMap_ST");
        private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");
        private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

        public readonly AssetRef<ITexture2D> ReflectionTexture;

        [NormalMap]
        public readonly AssetRef<ITexture2D> NormalMap;

        public readonly Sync<float2> NormalMapScale;
        public readonly Sync<float2> NormalMapOffset;

        [Range(0f, 2f, "0.00")]
        public readonly Sync<float> Distort;

        public readonly Sync<colorX> TintColor;

        public readonly Sync<BlendMode> BlendMode;

        [Range(0f, 1f, "0.##")]
        public readonly Sync<float> AlphaCutoff;

        public readonly Sync<Sidedness> Sidedness;

        public readonly Sync<ZWrite> ZWrite;

        public readonly Sync<float> OffsetFactor;

        public readonly Sync<float> OffsetUnits;

        /// <summary>
        /// Defaults to -1 and is passed on to UpdateBlendMode together with BlendMode and ZWrite.
        /// </summary>
        [DefaultValue(-1)]
        public readonly Sync<int> RenderQueue;

        public override bool PropertiesInitialized
        {
            get => _propertyInitializationState;
            protected set => _propertyInitializationState = value;
        }

        protected override bool UseLateRenderQueue => true;

        /// <summary>
        /// Last value sent for the _COLOR keyword. It stays null until the first keyword pass, so
        /// that pass always writes it.
        /// </summary>
        private bool? _lastColor = null;

        protected override void OnAwake()
        {
            base.OnAwake();
            TintColor.Value = colorX.White;
            AlphaCutoff.Value = 0.5f;
            NormalMapScale.Value = float2.One;
            // Only these four fields get values at awake; the rest keep their declared defaults,
            // such as RenderQueue at -1.
            Sidedness.Value = FenrefenEngine.Sidedness.Auto;
        }

        protected override void OnMaterialReinitialize()
        {
            base.OnMaterialReinitialize();
            // Resetting the cache makes the next keyword pass write _COLOR again.
            _lastColor = null;
        }

        protected override void UpdateKeywords(ShaderKeywords keywords)
        {
            SetBlendModeKeywords(keywords, BlendMode);
            // _NORMALMAP is on whenever a normal map is assigned. It is rewritten only when the
            // reference changes or the keywords are new.
            keywords.UpdateKeyword("_NORMALMAP", NormalMap);
            // The tint is applied only when it isn't plain white.
            keywords.UpdateKeyword("_COLOR", TintColor.Value != colorX.White, ref _lastColor);
        }

        protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
        {
            // Culling depends on both sidedness and blend mode, so a change to either recomputes
            // it through MaterialHelper.GetCulling. The Sidedness change flag is cleared here.
            if (BlendMode.WasChanged || Sidedness.WasChanged)
            {
                Sidedness.WasChanged = false;
                writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
            }

            UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);

            // The reflection texture is bound with an sRGB color profile.
            writer.UpdateTexture(_ReflectionTex, ReflectionTexture, Renderite.Shared.ColorProfile.sRGB);
            writer.UpdateFloat(_Cutoff, AlphaCutoff);
            writer.UpdateFloat(_Distort, Distort);
            writer.UpdateColor(_Color, TintColor);
            writer.UpdateNormalMap(_NormalMap, NormalMap);
            // Scale and offset are combined into the single _NormalMap_ST vector.
            writer.UpdateST(_NormalMap_ST, NormalMapScale, NormalMapOffset);

            writer.UpdateFloat(_OffsetFactor, OffsetFactor);
            writer.UpdateFloat(_OffsetUnits, OffsetUnits);
        }

        protected override void OnLoading(DataTreeNode node, LoadControl control)
        {
            base.OnLoading(node, control);
            // Files saved before colour management was introduced have no "ColorManagement" flag.
            // Under Additive or Multiply blending their tint was stored as linear, so it is
            // converted once loading has finished.
            if (!control.GetFeatureFlag("ColorManagement").HasValue)
            {
                control.OnLoaded(this, () =>
                {
                    if (BlendMode.Value == FenrefenEngine.BlendMode.Additive || BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
                        control.Convert<LegacyColorAsLinearAdapter, colorX>(TintColor);
                });
            }
        }
    }
}
