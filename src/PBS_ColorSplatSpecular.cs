/*
 * Extends the four-layer color splat material with a specular color and a specular texture for
 * each layer. UpdateMaterial writes the four colors from their sync fields, or writes white for
 * all four when any specular map is assigned and MultiValue is off. All four maps are bound on
 * every update. The _SPECULARMAP keyword is derived from all four map references. GetSyncMember
 * exposes the base members at indices 0 to 39 and this class's eight fields at indices 40 to 47.
 */
using System;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_ColorSplatSpecular : PBS_ColorSplat
{
	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSColorSplatSpecular;

	public Sync<colorX> SpecularColor0;

	public Sync<colorX> SpecularColor1;

	public Sync<colorX> SpecularColor2;

	public Sync<colorX> SpecularColor3;

	// Layer 0 uses the unsuffixed "_SpecularColor" name and layers 1 to 3 append a digit.
	private static MaterialProperty _SpecularColor0 = new MaterialProperty("_SpecularColor");
	private static MaterialProperty _SpecularColor1 = new MaterialProperty("_SpecularColor1");
	private static MaterialProperty _SpecularColor2 = new MaterialProperty("_SpecularColor2");
	private static MaterialProperty _SpecularColor3 = new MaterialProperty("_SpecularColor3");

	// Unlike the metallic variant, each layer has its own map.
	public AssetRef<ITexture2D> SpecularMap0;

	public AssetRef<ITexture2D> SpecularMap1;

	public AssetRef<ITexture2D> SpecularMap2;

	public AssetRef<ITexture2D> SpecularMap3;

	// As with the colors, the layer 0 map property "_SpecularMap" has no digit suffix.
	private static MaterialProperty _SpecularMap0 = new MaterialProperty("_SpecularMap");
	private static MaterialProperty _SpecularMap1 = new MaterialProperty("_SpecularMap1");
	private static MaterialProperty _SpecularMap2 = new MaterialProperty("_SpecularMap2");
	private static MaterialProperty _SpecularMap3 = new MaterialProperty("_SpecularMap3");

	// The static flag makes PropertiesInitialized a per-type state that every instance of this
	// class shares.
	private static bool _propertyInitializationState;
	public override bool PropertiesInitialized
	{
		get { return _propertyInitializationState; }
		protected set { _propertyInitializationState = value; }
	}

	// Adds nothing beyond the base behavior.
	protected override void OnAwake()
	{
		base.OnAwake();
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		// Any of the four map references can affect the keyword.
		keywords.UpdateKeyword("_SPECULARMAP", SpecularMap0, SpecularMap1, SpecularMap2, SpecularMap3);
	}

	private bool HasSpecularMap()
	{
		// A single assigned map on any layer makes this true.
		return SpecularMap0.Target != null || SpecularMap1.Target != null || SpecularMap2.Target != null || SpecularMap3.Target != null;
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// Same branching as the metallic variant, and the else-if always runs when this test
		// fails. Example: with MultiValue false and only SpecularMap2 set, layers 0, 1 and 3 also
		// get white instead of their own colors.
		if (MultiValue.Value || !HasSpecularMap())
		{
			writer.UpdateColor((int)_SpecularColor0, SpecularColor0);
			writer.UpdateColor((int)_SpecularColor1, SpecularColor1);
			writer.UpdateColor((int)_SpecularColor2, SpecularColor2);
			writer.UpdateColor((int)_SpecularColor3, SpecularColor3);
		}
		else if (!MultiValue.Value && HasSpecularMap())
		{
			writer.SetColor((int)_SpecularColor0, colorX.White);
			writer.SetColor((int)_SpecularColor1, colorX.White);
			writer.SetColor((int)_SpecularColor2, colorX.White);
			writer.SetColor((int)_SpecularColor3, colorX.White);
		}
		// All four textures are written regardless of which color branch ran.
		writer.UpdateTexture((int)_SpecularMap0, SpecularMap0);
		writer.UpdateTexture((int)_SpecularMap1, SpecularMap1);
		writer.UpdateTexture((int)_SpecularMap2, SpecularMap2);
		writer.UpdateTexture((int)_SpecularMap3, SpecularMap3);
	}

	protected override void InitializeSyncMembers()
	{
		// Base members are created before the four colors and four map references.
		base.InitializeSyncMembers();
		SpecularColor0 = new Sync<colorX>();
		SpecularColor1 = new Sync<colorX>();
		SpecularColor2 = new Sync<colorX>();
		SpecularColor3 = new Sync<colorX>();
		SpecularMap0 = new AssetRef<ITexture2D>();
		SpecularMap1 = new AssetRef<ITexture2D>();
		SpecularMap2 = new AssetRef<ITexture2D>();
		SpecularMap3 = new AssetRef<ITexture2D>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Cases 40 to 47 follow the field declaration order. Indices outside 0 to 47 throw
		// ArgumentOutOfRangeException.
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return HighPriorityIntegration;
		case 4:
			return _shader;
		case 5:
			return MultiValue;
		case 6:
			return ColorMap;
		case 7:
			return ColorMapScale;
		case 8:
			return ColorMapOffset;
		case 9:
			return PackedHeightMap;
		case 10:
			return HeightTransitionRange;
		case 11:
			return TextureScale;
		case 12:
			return TextureOffset;
		case 13:
			return AlbedoColor0;
		case 14:
			return AlbedoColor1;
		case 15:
			return AlbedoColor2;
		case 16:
			return AlbedoColor3;
		case 17:
			return AlbedoTexture0;
		case 18:
			return AlbedoTexture1;
		case 19:
			return AlbedoTexture2;
		case 20:
			return AlbedoTexture3;
		case 21:
			return EmissiveColor0;
		case 22:
			return EmissiveColor1;
		case 23:
			return EmissiveColor2;
		case 24:
			return EmissiveColor3;
		case 25:
			return EmissiveMap0;
		case 26:
			return EmissiveMap1;
		case 27:
			return EmissiveMap2;
		case 28:
			return EmissiveMap3;
		case 29:
			return PackedEmissionMap;
		case 30:
			return PackedNormalMap01;
		case 31:
			return PackedNormalMap23;
		case 32:
			return NormalScale0;
		case 33:
			return NormalScale1;
		case 34:
			return NormalScale2;
		case 35:
			return NormalScale3;
		case 36:
			return AlphaClip;
		case 37:
			return OffsetFactor;
		case 38:
			return OffsetUnits;
		case 39:
			return RenderQueue;
		case 40:
			return SpecularColor0;
		case 41:
			return SpecularColor1;
		case 42:
			return SpecularColor2;
		case 43:
			return SpecularColor3;
		case 44:
			return SpecularMap0;
		case 45:
			return SpecularMap1;
		case 46:
			return SpecularMap2;
		case 47:
			return SpecularMap3;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	// Parameterless factory that returns a new instance.
	public static PBS_ColorSplatSpecular __New()
	{
		return new PBS_ColorSplatSpecular();
	}
}
