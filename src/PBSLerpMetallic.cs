/*
 * Defines a material that blends two metallic-workflow PBS layers with the PBSLerp shader, adding
 * per-layer metallic, smoothness and metallic-map fields to the base lerp material.
 * InitializeSyncMembers creates the fields and OnAwake gives them their starting values. Each
 * UpdateMaterial call pushes the four scalars to the shader every time, but resends the two maps
 * only after one of them changes. GetSyncMember exposes every field by a fixed index, with this
 * class's six placed after the 36 inherited ones, and data saved without the ColorManagement flag
 * has its metallic values converted once loading finishes.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBSLerpMetallic : PBSLerpMaterial
{
	// Slider range is 0 to 1, shown with up to two decimals; the other metallic and smoothness
	// fields use the same limits.
	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic0;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic1;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Smoothness0;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Smoothness1;

	public AssetRef<ITexture2D> MetallicMap0;

	public AssetRef<ITexture2D> MetallicMap1;

	// Layer 0 uses the unsuffixed shader names and layer 1 the names ending in 1, and the
	// Smoothness fields are written to the _Glossiness properties.
	private static MaterialProperty _Metallic0 = new MaterialProperty("_Metallic");

	private static MaterialProperty _Metallic1 = new MaterialProperty("_Metallic1");

	private static MaterialProperty _Glossiness0 = new MaterialProperty("_Glossiness");

	private static MaterialProperty _Glossiness1 = new MaterialProperty("_Glossiness1");

	private static MaterialProperty _MetallicMap0 = new MaterialProperty("_MetallicMap");

	private static MaterialProperty _MetallicMap1 = new MaterialProperty("_MetallicMap1");

	// Static, so one initialized flag is shared by every PBSLerpMetallic instance rather than held
	// per material.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSLerp;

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
		// A single keyword is driven by both MetallicMap0 and MetallicMap1, so the shader variant
		// depends on the two layers together.
		keywords.UpdateKeyword("_METALLICMAP", MetallicMap0, MetallicMap1);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat((int)_Metallic0, Metallic0);
		writer.UpdateFloat((int)_Metallic1, Metallic1);
		writer.UpdateFloat((int)_Glossiness0, Smoothness0);
		writer.UpdateFloat((int)_Glossiness1, Smoothness1);
		// Both maps are written whenever either one changed, and both change flags are then
		// cleared so later updates skip the texture writes until another change.
		if (MetallicMap0.WasChanged || MetallicMap1.WasChanged)
		{
			writer.UpdateTexture((int)_MetallicMap0, MetallicMap0);
			writer.UpdateTexture((int)_MetallicMap1, MetallicMap1);
			MetallicMap0.WasChanged = false;
			MetallicMap1.WasChanged = false;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Smoothness0.Value = 0.25f;
		Smoothness1.Value = 0.25f;
		Metallic0.Value = 0f;
		Metallic1.Value = 0f;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data loaded without the ColorManagement flag goes through the legacy adapter, and the
		// conversion is deferred to the OnLoaded callback so it acts on the loaded values;
		// smoothness is left unconverted.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic0);
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic1);
			});
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Metallic0 = new Sync<float>();
		Metallic1 = new Sync<float>();
		Smoothness0 = new Sync<float>();
		Smoothness1 = new Sync<float>();
		MetallicMap0 = new AssetRef<ITexture2D>();
		MetallicMap1 = new AssetRef<ITexture2D>();
	}

	// Indices 0 to 35 return inherited members and 36 to 41 this class's fields in declaration
	// order; any other index throws ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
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
			return Lerp;
		case 6:
			return LerpTexture;
		case 7:
			return LerpTextureScale;
		case 8:
			return LerpTextureOffset;
		case 9:
			return Texture0Scale;
		case 10:
			return Texture0Offset;
		case 11:
			return Texture1Scale;
		case 12:
			return Texture1Offset;
		case 13:
			return AlbedoColor0;
		case 14:
			return AlbedoColor1;
		case 15:
			return AlbedoTexture0;
		case 16:
			return AlbedoTexture1;
		case 17:
			return EmissiveColor0;
		case 18:
			return EmissiveColor1;
		case 19:
			return EmissiveMap0;
		case 20:
			return EmissiveMap1;
		case 21:
			return NormalMap0;
		case 22:
			return NormalMap1;
		case 23:
			return NormalScale0;
		case 24:
			return NormalScale1;
		case 25:
			return MultiValue;
		case 26:
			return OcclusionMap0;
		case 27:
			return OcclusionMap1;
		case 28:
			return BlendMode;
		case 29:
			return AlphaCutoff;
		case 30:
			return ZWrite;
		case 31:
			return ZTest;
		case 32:
			return Culling;
		case 33:
			return OffsetFactor;
		case 34:
			return OffsetUnits;
		case 35:
			return RenderQueue;
		case 36:
			return Metallic0;
		case 37:
			return Metallic1;
		case 38:
			return Smoothness0;
		case 39:
			return Smoothness1;
		case 40:
			return MetallicMap0;
		case 41:
			return MetallicMap1;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static PBSLerpMetallic __New()
	{
		return new PBSLerpMetallic();
	}
}
