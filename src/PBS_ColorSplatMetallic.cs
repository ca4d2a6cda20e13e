/*
 * Extends the four-layer color splat material with a metallic value and a smoothness value for
 * each layer, plus two metallic textures. Each sync field is written to its shader property in
 * UpdateMaterial. When at least one metallic map is assigned and MultiValue is off, all eight
 * per-layer scalars are written as 1 instead of the field values. The _METALLICMAP keyword is set
 * from the two map references. On load, data without a "ColorManagement" feature flag has its four
 * metallic values converted after loading finishes.
 */
using System;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_ColorSplatMetallic : PBS_ColorSplat
{
	protected override Uri ShaderURL => OfficialAssets.Shaders.PBSColorSplat;

	// The inspector limits each value to 0 to 1 and shows at most two decimals.
	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic0;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic1;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic2;

	[Range(0f, 1f, "0.##")]
	public Sync<float> Metallic3;

	// Smoothness fields default to 0.25, while the Metallic fields above have no DefaultValue
	// attribute.
	[DefaultValue(0.25f)]
	[Range(0f, 1f, "0.##")]
	public Sync<float> Smoothness0;

	[DefaultValue(0.25f)]
	[Range(0f, 1f, "0.##")]
	public Sync<float> Smoothness1;

	[DefaultValue(0.25f)]
	[Range(0f, 1f, "0.##")]
	public Sync<float> Smoothness2;

	[DefaultValue(0.25f)]
	[Range(0f, 1f, "0.##")]
	public Sync<float> Smoothness3;

	// These static property handles are shared by every instance. Layer 0 uses the unsuffixed
	// names "_Metallic" and "_Glossiness", and layers 1 to 3 append a digit, so each name must
	// match the shader exactly.
	private static MaterialProperty _Metallic0 = new MaterialProperty("_Metallic");
	private static MaterialProperty _Metallic1 = new MaterialProperty("_Metallic1");
	private static MaterialProperty _Metallic2 = new MaterialProperty("_Metallic2");
	private static MaterialProperty _Metallic3 = new MaterialProperty("_Metallic3");
	private static MaterialProperty _Glossiness0 = new MaterialProperty("_Glossiness");
	private static MaterialProperty _Glossiness1 = new MaterialProperty("_Glossiness1");
	private static MaterialProperty _Glossiness2 = new MaterialProperty("_Glossiness2");
	private static MaterialProperty _Glossiness3 = new MaterialProperty("_Glossiness3");

	// Two textures cover all four layers and are bound to _MetallicGloss01 and _MetallicGloss23.
	public AssetRef<ITexture2D> MetallicMap01;

	public AssetRef<ITexture2D> MetallicMap23;

	private static MaterialProperty _MetallicGloss01 = new MaterialProperty("_MetallicGloss01");
	private static MaterialProperty _MetallicGloss23 = new MaterialProperty("_MetallicGloss23");

	// The flag is static, so PropertiesInitialized is shared by all instances of this type and
	// kept apart from other material types that keep their own flag.
	private static bool _propertyInitializationState;

	public override bool PropertiesInitialized
	{
		get { return _propertyInitializationState; }
		protected set { _propertyInitializationState = value; }
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		// The keyword is driven only by the two metallic map references.
		keywords.UpdateKeyword("_METALLICMAP", MetallicMap01, MetallicMap23);
	}

	private bool HasMetallicMap()
	{
		// One assigned map is enough to return true.
		return MetallicMap01.Target != null || MetallicMap23.Target != null;
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// Field values are pushed when MultiValue is on or no map is assigned. The else-if below
		// is the exact complement, so one branch always runs. Example: with MultiValue false and
		// only MetallicMap01 set, all eight scalars, including those for layers 2 and 3, are set
		// to 1 whatever the sliders hold.
		if (MultiValue.Value || !HasMetallicMap())
		{
			writer.UpdateFloat((int)_Metallic0, Metallic0);
			writer.UpdateFloat((int)_Metallic1, Metallic1);
			writer.UpdateFloat((int)_Metallic2, Metallic2);
			writer.UpdateFloat((int)_Metallic3, Metallic3);
			writer.UpdateFloat((int)_Glossiness0, Smoothness0);
			writer.UpdateFloat((int)_Glossiness1, Smoothness1);
			writer.UpdateFloat((int)_Glossiness2, Smoothness2);
			writer.UpdateFloat((int)_Glossiness3, Smoothness3);
		}
		else if (!MultiValue.Value && HasMetallicMap())
		{
			writer.SetFloat((int)_Metallic0, 1f);
			writer.SetFloat((int)_Metallic1, 1f);
			writer.SetFloat((int)_Metallic2, 1f);
			writer.SetFloat((int)_Metallic3, 1f);
			writer.SetFloat((int)_Glossiness0, 1f);
			writer.SetFloat((int)_Glossiness1, 1f);
			writer.SetFloat((int)_Glossiness2, 1f);
			writer.SetFloat((int)_Glossiness3, 1f);
		}
		// Both textures are written after either branch, so an unassigned map is also passed to
		// the writer.
		writer.UpdateTexture((int)_MetallicGloss01, MetallicMap01);
		writer.UpdateTexture((int)_MetallicGloss23, MetallicMap23);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Only data that lacks the ColorManagement flag is converted. Data that has the flag loads
		// its values unchanged.
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			// The conversion is deferred to a callback registered for this component instead of
			// running during OnLoading. Only the metallic fields are converted; smoothness values
			// are left as loaded.
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic0);
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic1);
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic2);
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic3);
			});
		}
	}

	protected override void InitializeSyncMembers()
	{
		// Base members are created first, then this class's eight scalars and two map references.
		base.InitializeSyncMembers();
		Metallic0 = new Sync<float>();
		Metallic1 = new Sync<float>();
		Metallic2 = new Sync<float>();
		Metallic3 = new Sync<float>();
		Smoothness0 = new Sync<float>();
		Smoothness1 = new Sync<float>();
		Smoothness2 = new Sync<float>();
		Smoothness3 = new Sync<float>();
		MetallicMap01 = new AssetRef<ITexture2D>();
		MetallicMap23 = new AssetRef<ITexture2D>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 39 return base-class members and 40 to 49 return this class's fields in
		// declaration order. Any other index throws ArgumentOutOfRangeException. Reordering cases
		// changes which member an index returns.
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
			return Metallic0;
		case 41:
			return Metallic1;
		case 42:
			return Metallic2;
		case 43:
			return Metallic3;
		case 44:
			return Smoothness0;
		case 45:
			return Smoothness1;
		case 46:
			return Smoothness2;
		case 47:
			return Smoothness3;
		case 48:
			return MetallicMap01;
		case 49:
			return MetallicMap23;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	// Parameterless factory that returns a new instance.
	public static PBS_ColorSplatMetallic __New()
	{
		return new PBS_ColorSplatMetallic();
	}
}
