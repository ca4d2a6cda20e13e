/*
 * Adds metallic and smoothness inputs on top of the PBS_Material base. Its update methods also run
 * the base's keyword and property writes: keywords after the base, properties before it. Data
 * saved without the ColorManagement feature flag has its stored Metallic value converted once
 * loading has finished.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
	/// <summary>
	/// Metallic/smoothness PBS material: how metallic and how smooth the surface is, optionally
	/// from a map holding metallic in red and smoothness in alpha.
	/// </summary>
	[Category(new string[] { "Assets/Materials" })]
	public class PBS_Metallic : PBS_Material, IPBS_Metallic, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
	{
		[Range(0f, 1f, "0.##")]
		public readonly Sync<float> Metallic;

		[Range(0f, 1f, "0.##")]
		public readonly Sync<float> Smoothness;

		public readonly AssetRef<ITexture2D> MetallicMap;

		private static MaterialProperty _Metallic = new MaterialProperty("_Metallic");

		private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");

		private static MaterialProperty _MetallicGlossMap = new MaterialProperty("_MetallicGlossMap");

		// Static, so one property-initialized flag is shared by every PBS_Metallic.
		private static bool _propertyInitializationState;

		protected override Uri ShaderURL => OfficialAssets.Shaders.PBSMetallic;

		float IPBS_Metallic.Metallic
		{
			get
			{
				// Returns the synced field through its implicit conversion to float.
				return Metallic;
			}
			set
			{
				Metallic.Value = value;
			}
		}

		float IPBS_Metallic.Smoothness
		{
			get
			{
				return Smoothness;
			}
			set
			{
				Smoothness.Value = value;
			}
		}

		IAssetProvider<ITexture2D> IPBS_Metallic.MetallicMap
		{
			get
			{
				return MetallicMap.Target;
			}
			set
			{
				MetallicMap.Target = value;
			}
		}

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

		protected override void UpdateKeywords(ShaderKeywords keywords)
		{
			base.UpdateKeywords(keywords);
			keywords.UpdateKeyword("_METALLICGLOSSMAP", MetallicMap);
		}

		protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
		{
			writer.UpdateFloat(_Metallic, Metallic);
			writer.UpdateFloat(_Glossiness, Smoothness);
			// The map is written as linear because it stores metallic and smoothness values, not
			// color.
			writer.UpdateTexture(_MetallicGlossMap, MetallicMap, ColorProfile.Linear);
			base.UpdateMaterial(ref writer);
		}

		protected override void OnAwake()
		{
			base.OnAwake();
			// Smoothness starts at 0.25, while Metallic keeps its field default.
			Smoothness.Value = 0.25f;
		}

		protected override void OnLoading(DataTreeNode node, LoadControl control)
		{
			base.OnLoading(node, control);
			// A missing flag marks data saved without color management. The conversion is deferred
			// to OnLoaded so that it runs on the fully loaded field.
			if (!control.GetFeatureFlag("ColorManagement").HasValue)
			{
				control.OnLoaded(this, delegate
				{
					// Only Metallic is converted, through the legacy linear float adapter;
					// Smoothness is left as loaded.
					control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
				});
			}
		}
	}
}
