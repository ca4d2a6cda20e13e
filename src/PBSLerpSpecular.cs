/*
 * Defines a material that blends two specular-workflow PBS layers with the PBSLerpSpecular shader,
 * adding a specular color and a specular map per layer to the base lerp material. Fields are
 * created in InitializeSyncMembers after the base members. Each UpdateMaterial call writes both
 * colors every time but resends the two maps only when either has changed. GetSyncMember places
 * the four new fields at indices 36 to 39, after the inherited ones.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBSLerpSpecular : PBSLerpMaterial
{
	public Sync<colorX> SpecularColor0;

	public Sync<colorX> SpecularColor1;

	public AssetRef<ITexture2D> SpecularMap0;

	public AssetRef<ITexture2D> SpecularMap1;

	// Layer 0 uses the unsuffixed shader names and layer 1 the names ending in 1.
	private static MaterialProperty _SpecularColor0 = new MaterialProperty("_SpecularColor");

	private static MaterialProperty _SpecularColor1 = new MaterialProperty("_SpecularColor1");

	private static MaterialProperty _SpecularMap0 = new MaterialProperty("_SpecularMap");

	private static MaterialProperty _SpecularMap1 = new MaterialProperty("_SpecularMap1");

	// Static, so one initialized flag covers all PBSLerpSpecular instances, kept apart from the
	// flag in PBSLerpMetallic.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSLerpSpecular;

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
		// One keyword is driven by both layers' specular maps together.
		keywords.UpdateKeyword("_SPECULARMAP", SpecularMap0, SpecularMap1);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateColor((int)_SpecularColor0, SpecularColor0);
		writer.UpdateColor((int)_SpecularColor1, SpecularColor1);
		// A change to either map triggers a write of both, and clearing both flags afterwards
		// keeps later updates from resending unchanged textures.
		if (SpecularMap0.WasChanged || SpecularMap1.WasChanged)
		{
			writer.UpdateTexture((int)_SpecularMap0, SpecularMap0);
			writer.UpdateTexture((int)_SpecularMap1, SpecularMap1);
			SpecularMap0.WasChanged = false;
			SpecularMap1.WasChanged = false;
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		SpecularColor0 = new Sync<colorX>();
		SpecularColor1 = new Sync<colorX>();
		SpecularMap0 = new AssetRef<ITexture2D>();
		SpecularMap1 = new AssetRef<ITexture2D>();
	}

	// Indices 0 to 35 return inherited members and 36 to 39 this class's fields in declaration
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
			return SpecularColor0;
		case 37:
			return SpecularColor1;
		case 38:
			return SpecularMap0;
		case 39:
			return SpecularMap1;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static PBSLerpSpecular __New()
	{
		return new PBSLerpSpecular();
	}
}
