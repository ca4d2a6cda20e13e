/*
 * Abstract base for physically based materials that keeps surface settings in synced fields and
 * pushes them into one shader material. These settings are colors, textures, texture transforms,
 * scales, blend mode, alpha cutoff, depth offsets and render queue. UpdateKeywords turns shader
 * keywords on or off depending on which maps and colors are present. UpdateMaterial writes each
 * field into its named shader property through MaterialUpdateWriter. The nullable _last* fields
 * cache keyword state between updates and are cleared when the material is reinitialized. The
 * ICommonMaterial and IPBS_Material properties all forward to the same synced fields.
 */
using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using System.Text;
using Renderite.Shared;

namespace FenrefenEngine
{
	public abstract class PBS_Material : SingleShaderMaterialProvider, ICommonMaterial, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IPBS_Material
	{
		public readonly Sync<float2> TextureScale;

		public readonly Sync<float2> TextureOffset;

		public readonly Sync<float2> DetailTextureScale;

		public readonly Sync<float2> DetailTextureOffset;

		public readonly Sync<colorX> AlbedoColor;

		public readonly AssetRef<ITexture2D> AlbedoTexture;

		public readonly Sync<colorX> EmissiveColor;

		public readonly AssetRef<ITexture2D> EmissiveMap;

		[Range(0f, 2f, "0.00")]
		public readonly Sync<float> NormalScale;

		[NormalMap]
		public readonly AssetRef<ITexture2D> NormalMap;

		public readonly AssetRef<ITexture2D> HeightMap;

		public readonly Sync<float> HeightScale;

		public readonly AssetRef<ITexture2D> OcclusionMap;

		public readonly AssetRef<ITexture2D> DetailAlbedoTexture;

		[NormalMap]
		public readonly AssetRef<ITexture2D> DetailNormalMap;

		[Range(0f, 2f, "0.00")]
		public readonly Sync<float> DetailNormalScale;

		public readonly Sync<BlendMode> BlendMode;

		[Range(0f, 1f, "0.##")]
		public readonly Sync<float> AlphaCutoff;

		public readonly Sync<float> OffsetFactor;

		public readonly Sync<float> OffsetUnits;

		/// <summary>
		/// Defaults to -1 and is handed unchanged to UpdateBlendMode, which decides how it affects
		/// the queue.
		/// </summary>
		[DefaultValue(-1)]
		public readonly Sync<int> RenderQueue;

		/// <summary>
		/// The property handles are static, so every instance and subclass shares one handle per
		/// shader property name.
		/// </summary>
		private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

		private static MaterialProperty _Color = new MaterialProperty("_Color");

		private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

		private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

		private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

		private static MaterialProperty _BumpMap = new MaterialProperty("_BumpMap");

		private static MaterialProperty _BumpScale = new MaterialProperty("_BumpScale");

		private static MaterialProperty _Parallax = new MaterialProperty("_Parallax");

		private static MaterialProperty _ParallaxMap = new MaterialProperty("_ParallaxMap");

		private static MaterialProperty _DetailAlbedoMap = new MaterialProperty("_DetailAlbedoMap");

		private static MaterialProperty _DetailNormalMap = new MaterialProperty("_DetailNormalMap");

		private static MaterialProperty _DetailAlbedoMap_ST = new MaterialProperty("_DetailAlbedoMap_ST");

		private static MaterialProperty _DetailNormalMapScale = new MaterialProperty("_DetailNormalMapScale");

		private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

		private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");

		private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

		private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

		/// <summary>
		/// Static, so this flag is shared by PBS_Material and by any subclass that does not
		/// override PropertiesInitialized with its own storage.
		/// </summary>
		private static bool _propertyInitializationState;

		/// <summary>
		/// Null means the keyword state is not yet known; the three caches are cleared together in
		/// OnMaterialReinitialize.
		/// </summary>
		private bool? _lastEmission;

		private bool? _lastDetailMap;

		private bool? _lastNormalMap;

		colorX ICommonMaterial.Color
		{
			get
			{
				return AlbedoColor.Value;
			}
			set
			{
				AlbedoColor.Value = value;
			}
		}

		IAssetProvider<ITexture2D> ICommonMaterial.MainTexture
		{
			get
			{
				return AlbedoTexture.Target;
			}
			set
			{
				AlbedoTexture.Target = value;
			}
		}

		float2 IPBS_Material.TextureScale
		{
			get
			{
				return TextureScale;
			}
			set
			{
				TextureScale.Value = value;
			}
		}

		float2 IPBS_Material.TextureOffset
		{
			get
			{
				return TextureOffset;
			}
			set
			{
				TextureOffset.Value = value;
			}
		}

		colorX IPBS_Material.AlbedoColor
		{
			get
			{
				return AlbedoColor;
			}
			set
			{
				AlbedoColor.Value = value;
			}
		}

		IAssetProvider<ITexture2D> IPBS_Material.AlbedoTexture
		{
			get
			{
				return AlbedoTexture.Target;
			}
			set
			{
				AlbedoTexture.Target = value;
			}
		}

		colorX IPBS_Material.EmissiveColor
		{
			get
			{
				return EmissiveColor;
			}
			set
			{
				EmissiveColor.Value = value;
			}
		}

		IAssetProvider<ITexture2D> IPBS_Material.EmissiveMap
		{
			get
			{
				return EmissiveMap.Target;
			}
			set
			{
				EmissiveMap.Target = value;
			}
		}

		float IPBS_Material.NormalScale
		{
			get
			{
				return NormalScale;
			}
			set
			{
				NormalScale.Value = value;
			}
		}

		IAssetProvider<ITexture2D> IPBS_Material.NormalMap
		{
			get
			{
				return NormalMap.Target;
			}
			set
			{
				NormalMap.Target = value;
			}
		}

		IAssetProvider<ITexture2D> IPBS_Material.OcclusionMap
		{
			get
			{
				return OcclusionMap.Target;
			}
			set
			{
				OcclusionMap.Target = value;
			}
		}

		BlendMode IPBS_Material.BlendMode
		{
			get
			{
				return BlendMode;
			}
			set
			{
				BlendMode.Value = value;
			}
		}

		float IPBS_Material.AlphaCutoff
		{
			get
			{
				return AlphaCutoff;
			}
			set
			{
				AlphaCutoff.Value = value;
			}
		}

		protected override string AlphaBlendFlag => "_ALPHABLEND_ON";

		protected override string AlphaPremultiplyFlag => "_ALPHAPREMULTIPLY_ON";

		protected override string CutoutFlag => "_ALPHATEST_ON";

		public override bool PropertiesInitialized
		{
			get
			{
				return PBS_Material._propertyInitializationState;
			}
			protected set
			{
				PBS_Material._propertyInitializationState = value;
			}
		}

		float2 ICommonMaterial.TextureScale
		{
			get
			{
				return TextureScale;
			}
			set
			{
				TextureScale.Value = value;
			}
		}

		float2 ICommonMaterial.TextureOffset
		{
			get
			{
				return TextureOffset;
			}
			set
			{
				TextureOffset.Value = value;
			}
		}

		float ICommonMaterial.NormalScale
		{
			get
			{
				return NormalScale;
			}
			set
			{
				NormalScale.Value = value;
			}
		}

		/// <summary>
		/// No separate transform is stored for the normal map, so the getter reports an identity
		/// scale and the setter discards its value.
		/// </summary>
		float2 ICommonMaterial.NormalTextureScale
		{
			get
			{
				return float2.One;
			}
			set
			{
			}
		}

		/// <summary>
		/// Like NormalTextureScale, the offset is fixed at zero and assignments are ignored.
		/// </summary>
		float2 ICommonMaterial.NormalTextureOffset
		{
			get
			{
				return float2.Zero;
			}
			set
			{
			}
		}

		IAssetProvider<ITexture2D> ICommonMaterial.NormalMap
		{
			get
			{
				return NormalMap.Target;
			}
			set
			{
				NormalMap.Target = value;
			}
		}

		/// <summary>
		/// A reinitialized material has lost its keyword state, so the cached flags are cleared to
		/// stop them matching stale values on the next UpdateKeywords.
		/// </summary>
		protected override void OnMaterialReinitialize()
		{
			base.OnMaterialReinitialize();
			_lastEmission = null;
			_lastDetailMap = null;
			_lastNormalMap = null;
		}

		protected override void UpdateKeywords(ShaderKeywords keywords)
		{
			// Blend mode keywords are passed to the base helper on every call, not only when
			// BlendMode changed.
			base.SetBlendModeKeywords(keywords, BlendMode);
			// Emission is recomputed only when one of its inputs changed or the keyword set is
			// fresh; otherwise the cached _lastEmission state stands.
			if (EmissiveColor.WasChanged || EmissiveMap.WasChanged || keywords.NeedsInitialization)
			{
				float3 emissiveRgb = EmissiveColor.Value.rgb;
				// Emission is on if a map is assigned or any RGB channel is above zero. For
				// example, (0, 0, 0.1) enables it, while the OnAwake default of black with no map
				// leaves it off.
				bool hasEmission = EmissiveMap.Target != null || MathX.MaxComponent(ref emissiveRgb) > 0f;
				keywords.UpdateKeyword("_EMISSION", hasEmission, ref _lastEmission);
			}
			// The normal map keyword also turns on when only a detail normal map is set, because
			// the detail normal needs the same shader path.
			bool hasNormalMap = NormalMap.Target != null || DetailNormalMap.Target != null;
			// This test uses the loaded Asset of each reference rather than its Target, so it
			// depends on whether the texture asset is present.
			bool hasDetail = DetailAlbedoTexture.Asset != null || DetailNormalMap.Asset != null;
			keywords.UpdateKeyword("_NORMALMAP", hasNormalMap, ref _lastNormalMap);
			// The height map reference is passed directly, so the keyword follows that reference
			// rather than a computed flag or a cached state.
			keywords.UpdateKeyword("_PARALLAXMAP", HeightMap);
			keywords.UpdateKeyword("_DETAIL_MULX2", hasDetail, ref _lastDetailMap);
		}

		protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
		{
			// Instancing is always requested; _lastInstancing lets the writer skip repeated
			// writes.
			writer.UpdateInstancing(true, ref _lastInstancing);
			base.UpdateBlendMode(ref writer, BlendMode, null, RenderQueue);
			writer.UpdateFloat(_Cutoff, AlphaCutoff);
			writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
			writer.UpdateColor(_Color, AlbedoColor);
			// A missing albedo or emission texture falls back to the dark checker texture. The
			// occlusion map below has no fallback.
			writer.UpdateTexture(_MainTex, AlbedoTexture, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
			writer.UpdateColor(_EmissionColor, EmissiveColor);
			writer.UpdateTexture(_EmissionMap, EmissiveMap, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
			writer.UpdateNormalMap(_BumpMap, NormalMap);
			writer.UpdateTexture(_OcclusionMap, OcclusionMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
			writer.UpdateFloat(_BumpScale, NormalScale);
			writer.UpdateFloat(_DetailNormalMapScale, DetailNormalScale);
			// The height map is sampled as linear data rather than sRGB, since it holds
			// displacement values and not color.
			writer.UpdateTexture(_ParallaxMap, HeightMap, ColorProfile.Linear);
			writer.UpdateFloat(_Parallax, HeightScale);
			writer.UpdateTexture(_DetailAlbedoMap, DetailAlbedoTexture, ColorProfile.sRGB);
			writer.UpdateNormalMap(_DetailNormalMap, DetailNormalMap);
			// The detail albedo transform is written from the detail scale and offset pair,
			// separate from the main texture's _MainTex_ST.
			writer.UpdateST(_DetailAlbedoMap_ST, DetailTextureScale, DetailTextureOffset);
			writer.UpdateFloat(_OffsetFactor, OffsetFactor);
			writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		}

		/// <summary>
		/// Defaults are white albedo, black emission (so _EMISSION stays off), opaque blending,
		/// cutoff 0.5, height scale 0.02, unit texture and normal scales, and zero offsets.
		/// </summary>
		protected override void OnAwake()
		{
			base.OnAwake();
			AlbedoColor.Value = colorX.White;
			EmissiveColor.Value = colorX.Black;
			BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
			AlphaCutoff.Value = 0.5f;
			HeightScale.Value = 0.02f;
			TextureScale.Value = float2.One;
			DetailTextureScale.Value = float2.One;
			NormalScale.Value = 1f;
			DetailNormalScale.Value = 1f;
		}

		protected override void OnLoading(DataTreeNode node, LoadControl control)
		{
			base.OnLoading(node, control);
			// Only data saved without the ColorManagement feature flag goes through this legacy
			// conversion.
			if (!control.GetFeatureFlag("ColorManagement").HasValue)
			{
				// Deferred to OnLoaded, so the blend mode and the albedo texture reference are the
				// loaded ones, not the OnAwake defaults.
				control.OnLoaded(this, delegate
				{
					// In additive and multiply modes, colors stored under the older convention go
					// through LegacyColorAsLinearAdapter; other blend modes keep their stored
					// colors.
					if (BlendMode.Value == FenrefenEngine.BlendMode.Additive || BlendMode.Value == FenrefenEngine.BlendMode.Multiply)
					{
						control.Convert<LegacyColorAsLinearAdapter, colorX>(AlbedoColor);
						control.Convert<LegacyColorAsLinearAdapter, colorX>(EmissiveColor);
					}
					// For alpha and transparent modes, a static albedo texture is switched to the
					// sRGBAlpha profile. Other texture provider types are left untouched.
					if ((BlendMode.Value == FenrefenEngine.BlendMode.Alpha || BlendMode.Value == FenrefenEngine.BlendMode.Transparent) && AlbedoTexture.Target is StaticTexture2D staticTexture2D)
					{
						staticTexture2D.PreferredProfile.Value = ColorProfile.sRGBAlpha;
					}
				});
			}
		}
	}
}
