/*
 * Defines a metallic-workflow variant of the slice material by adding metallic, smoothness and
 * metallic-map fields on top of PBS_Slice. GetShader picks an opaque or alpha-blended shader from
 * AlphaHandling. UpdateKeywords and UpdateMaterial let the base class write its values first, then
 * push this class's keyword and three properties. InitializeSyncMembers creates the fields that
 * GetSyncMember later returns by index, so the two must agree on the member set.
 */
using Elements.Core;
using System;
using Renderite.Shared;
namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_SliceMetallic : PBS_Slice, IPBS_Metallic, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _transparent;

	// Static, so the flag behind PropertiesInitialized is shared by every PBS_SliceMetallic
	// instance rather than kept per material.
	private static bool _propertyInitializationState;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic;

	[DefaultValue(0.25f)]
	[Range(0f, 1f, "0.##")]
	public Sync<float> Smoothness;

	public AssetRef<ITexture2D> MetallicMap;

	float IPBS_Metallic.Metallic
	{
		get { return Metallic; }
		set { Metallic.Value = value; }
	}

	float IPBS_Metallic.Smoothness
	{
		get { return Smoothness; }
		set { Smoothness.Value = value; }
	}

	IAssetProvider<ITexture2D> IPBS_Metallic.MetallicMap
	{
		get { return MetallicMap.Target; }
		set { MetallicMap.Target = value; }
	}

	// Alpha blending selects the transparent shader through _transparent, and every other
	// AlphaHandling value goes through _regular, so each mode keeps its own shader reference.
	protected override Shader GetShader()
	{
		if (AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaBlend) {
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSSliceTransparent).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSSlice).Asset;
	}

	public override bool PropertiesInitialized
	{
		get{ return _propertyInitializationState; }
		protected set{ _propertyInitializationState = value; }
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_METALLICMAP", MetallicMap);
	}

	// Smoothness is sent under the shader's _Glossiness name, and the metallic map is written with
	// the sRGB profile.
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		writer.UpdateFloat(_Glossiness, Smoothness);
		writer.UpdateTexture(_MetallicMap, MetallicMap, ColorProfile.sRGB);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data loaded without the ColorManagement feature flag has Metallic converted by
		// LegacyLinearFloatColorFieldAdapter once loading finishes, while data carrying the flag
		// is left as stored.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate{ control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);}, 0);
		}
	}

	private static MaterialProperty _Metallic = new MaterialProperty("_Metallic");

	private static MaterialProperty _Glossiness = new MaterialProperty("_Glossiness");

	private static MaterialProperty _MetallicMap = new MaterialProperty("_MetallicMap");

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Metallic = new Sync<float>();
		Smoothness = new Sync<float>();
		MetallicMap = new AssetRef<ITexture2D>();
		_regular = new AssetRef<Shader>();
		// These runtime marks mirror the attributes on the field, so the shader reference is
		// neither saved nor driven.
		_regular.MarkNonPersistent();
		_regular.MarkNonDrivable();
		_transparent = new AssetRef<Shader>();
		_transparent.MarkNonPersistent();
		_transparent.MarkNonDrivable();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 31 are the inherited members and 32 to 36 are this class's own. Any index
		// outside 0 to 36 throws, and reordering the cases changes which member an index reaches.
		switch (index)
		{
		case 0: return persistent;
		case 1: return updateOrder;
		case 2: return EnabledField;
		case 3: return HighPriorityIntegration;
		case 4: return TextureScale;
		case 5: return TextureOffset;
		case 6: return AlbedoColor;
		case 7: return EdgeColor;
		case 8: return AlbedoTexture;
		case 9: return EmissiveColor;
		case 10: return EdgeEmissiveColor;
		case 11: return EmissiveMap;
		case 12: return NormalMap;
		case 13: return NormalScale;
		case 14: return OcclusionMap;
		case 15: return DetailTextureScale;
		case 16: return DetailTextureOffset;
		case 17: return DetailAlbedoTexture;
		case 18: return DetailNormalMap;
		case 19: return DetailNormalScale;
		case 20: return Culling;
		case 21: return HideSlicers;
		case 22: return Slicers;
		case 23: return LocalSpace;
		case 24: return EdgeTransitionStart;
		case 25: return EdgeTransitionEnd;
		case 26: return AlphaHandling;
		case 27: return _useAlphaClip;
		case 28: return AlphaClip;
		case 29: return OffsetFactor;
		case 30: return OffsetUnits;
		case 31: return RenderQueue;
		case 32: return Metallic;
		case 33: return Smoothness;
		case 34: return MetallicMap;
		case 35: return _regular;
		case 36: return _transparent;
		default: throw new ArgumentOutOfRangeException();
		}
	}

	// Static factory that only calls the parameterless constructor.
	public static PBS_SliceMetallic __New()
	{
		return new PBS_SliceMetallic();
	}
}
