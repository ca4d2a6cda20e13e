/*
 * Specular-workflow variant of the PBS material that adds a specular color and an optional
 * specular/gloss map. The color's alpha channel doubles as the smoothness value. UpdateMaterial
 * writes these two specular inputs before delegating to the base for everything else. It also
 * keeps its own static property-initialization flag.
 */
using System;
using System.Text;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
	[Category(new string[] { "Assets/Materials" })]
	public class PBS_Specular : PBS_Material, IPBS_Specular, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
	{
		public readonly Sync<colorX> SpecularColor;

		public readonly AssetRef<ITexture2D> SpecularMap;

		private static MaterialProperty _SpecColor = new MaterialProperty("_SpecColor");

		private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");

		private static MaterialProperty _SpecGlossMap = new MaterialProperty("_SpecGlossMap");

		// Backs the PropertiesInitialized override, so this type does not share PBS_Material's
		// static flag.
		private static bool _propertyInitializationState;

		protected override Uri ShaderURL => OfficialAssets.Shaders.PBSSpecular;

		// Smoothness has no field of its own; it lives in SpecularColor's alpha. For example,
		// setting 0.8 on a color with alpha 0.25 keeps the RGB values and rebuilds the color with
		// alpha 0.8 and an sRGB profile.
		public float Smoothness
		{
			get
			{
				return SpecularColor.Value.a;
			}
			set
			{
				float3 rgb = SpecularColor.Value.rgb;
				SpecularColor.Value = new colorX(ref rgb, value, ColorProfile.sRGB);
			}
		}

		colorX IPBS_Specular.SpecularColor
		{
			get
			{
				return SpecularColor;
			}
			set
			{
				SpecularColor.Value = value;
			}
		}

		float IPBS_Specular.Smoothness
		{
			get
			{
				return Smoothness;
			}
			set
			{
				Smoothness = value;
			}
		}

		IAssetProvider<ITexture2D> IPBS_Specular.SpecularMap
		{
			get
			{
				return SpecularMap.Target;
			}
			set
			{
				SpecularMap.Target = value;
			}
		}

		public override bool PropertiesInitialized
		{
			get
			{
				return PBS_Specular._propertyInitializationState;
			}
			protected set
			{
				PBS_Specular._propertyInitializationState = value;
			}
		}

		protected override void UpdateKeywords(ShaderKeywords keywords)
		{
			base.UpdateKeywords(keywords);
			// The specular gloss map keyword is added on top of every keyword the base class sets.
			keywords.UpdateKeyword("_SPECGLOSSMAP", SpecularMap);
		}

		protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
		{
			// Color and glossiness are written only on change, and WasChanged is cleared here so
			// the same value is not sent again next update.
			if (SpecularColor.WasChanged)
			{
				SpecularColor.WasChanged = false;
				colorX specularColor = SpecularColor.Value;
				writer.SetColor(_SpecColor, in specularColor);
				// _Glossiness is fed from the same alpha channel that Smoothness reads and writes.
				writer.SetFloat(_Glossiness, SpecularColor.Value.a);
			}
			writer.UpdateTexture(_SpecGlossMap, SpecularMap, ColorProfile.sRGB);
			base.UpdateMaterial(ref writer);
		}

		protected override void OnAwake()
		{
			base.OnAwake();
			// The default specular color's alpha sets the default smoothness.
			SpecularColor.Value = new colorX(0f, 0.25f, ColorProfile.sRGB);
		}

		protected override void OnLoading(DataTreeNode node, LoadControl control)
		{
			base.OnLoading(node, control);
			// Unlike the base class, this conversion runs immediately and regardless of blend
			// mode, for any save lacking the ColorManagement flag.
			if (!control.GetFeatureFlag("ColorManagement").HasValue)
			{
				control.Convert<LegacyColorAsLinearAdapter, colorX>(SpecularColor);
			}
		}
	}
}
