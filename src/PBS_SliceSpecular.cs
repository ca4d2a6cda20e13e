/*
 * Defines a specular-workflow variant of the slice material by adding a specular color and a
 * specular map on top of PBS_Slice. Smoothness has no field of its own and lives in the alpha
 * channel of SpecularColor, so writing the color to the shader also delivers smoothness. GetShader
 * picks the opaque or alpha-blended specular shader from AlphaHandling. GetSyncMember exposes the
 * members created in InitializeSyncMembers by index.
 */
using Elements.Core;
using System;
using Renderite.Shared;
namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_SliceSpecular : PBS_Slice, IPBS_Specular, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected AssetRef<Shader> _transparent;

	// Static, so PropertiesInitialized reports one flag shared by all PBS_SliceSpecular instances.
	private static bool _propertyInitializationState;

	public Sync<colorX> SpecularColor;

	public AssetRef<ITexture2D> SpecularMap;

	// The setter keeps the current RGB, replaces only alpha and tags the result as sRGB. For
	// example, a color of (0.2, 0.2, 0.2, 0.5) set to 0.8 becomes (0.2, 0.2, 0.2, 0.8).
	public float Smoothness
	{
		get { return SpecularColor.Value.a; }
		set { 
			var __oldvalue = SpecularColor.Value;
			float3 color = __oldvalue.rgb;
			SpecularColor.Value = new colorX(ref color, value, ColorProfile.sRGB); 
		}
	}

	colorX IPBS_Specular.SpecularColor
	{
		// Returns the full color including the smoothness alpha, and the setter likewise
		// overwrites smoothness with the incoming alpha.
		get { return (colorX)SpecularColor; }
		set { SpecularColor.Value = value; }
	}

	float IPBS_Specular.Smoothness
	{
		get { return Smoothness; }
		set { Smoothness = value; }
	}

	IAssetProvider<ITexture2D> IPBS_Specular.SpecularMap
	{
		get { return SpecularMap.Target; }
		set { SpecularMap.Target = value; }
	}

	protected override Shader GetShader()
	{
		// Alpha blending uses the transparent specular shader through _transparent, and every
		// other mode uses _regular.
		if (AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaBlend) {
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSSliceTransparentSpecular).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSSliceSpecular).Asset;
	}

	public override bool PropertiesInitialized
	{
		get{ return _propertyInitializationState; }
		protected set{ _propertyInitializationState = value; }
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// Only the color is written here, and its alpha carries Smoothness, so no separate
		// glossiness property is sent.
		writer.UpdateColor(_SpecularColor, SpecularColor);
		writer.UpdateTexture(_SpecularMap, SpecularMap, ColorProfile.sRGB);
	}

	private static MaterialProperty _SpecularColor = new MaterialProperty("_SpecularColor");

	private static MaterialProperty _SpecularMap = new MaterialProperty("_SpecularMap");

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		SpecularColor = new Sync<colorX>();
		SpecularMap = new AssetRef<ITexture2D>();
		_regular = new AssetRef<Shader>();
		_regular.MarkNonPersistent();
		_regular.MarkNonDrivable();
		_transparent = new AssetRef<Shader>();
		_transparent.MarkNonPersistent();
		_transparent.MarkNonDrivable();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 31 are inherited and 32 to 35 are this class's, one fewer than the metallic
		// variant because smoothness has no member. Any other index throws.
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
		case 32: return SpecularColor;
		case 33: return SpecularMap;
		case 34: return _regular;
		case 35: return _transparent;
		default: throw new ArgumentOutOfRangeException();
		}
	}

	// Static factory that only calls the parameterless constructor.
	public static PBS_SliceSpecular __New()
	{
		return new PBS_SliceSpecular();
	}
}
