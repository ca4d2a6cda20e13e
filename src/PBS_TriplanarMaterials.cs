/*
 * Defines triplanar materials. An abstract base maps the IPBS_Material and ICullingMaterial
 * interfaces onto synced fields and offers an opaque/transparent switch. A specular subclass
 * chooses its shader from that switch and keeps smoothness in the alpha of its specular color.
 * UpdateKeywords reads Transparent.WasChanged without clearing it, whereas UpdateMaterial clears
 * both that flag and RenderQueue's. The blend keywords therefore depend on UpdateKeywords seeing
 * the flag before UpdateMaterial resets it. On load, older transparent data can switch the albedo
 * texture's preferred color profile.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public abstract class PBS_TriplanarMaterial : MaterialProvider, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICullingMaterial, IComponent
{
	/// <summary>
	/// Shader property handles are built from their names by implicit conversion and shared
	/// statically by all instances.
	/// </summary>
	private static MaterialProperty _MainTex_ST = "_MainTex_ST";

	private static MaterialProperty _Color = "_Color";

	private static MaterialProperty _MainTex = "_MainTex";

	private static MaterialProperty _EmissionColor = "_EmissionColor";

	private static MaterialProperty _EmissionMap = "_EmissionMap";

	private static MaterialProperty _NormalMap = "_NormalMap";

	private static MaterialProperty _NormalScale = "_NormalScale";

	private static MaterialProperty _OcclusionMap = "_OcclusionMap";

	private static MaterialProperty _AlphaClip = "_AlphaClip";

	private static MaterialProperty _TriBlendPower = "_TriBlendPower";

	private static MaterialProperty _OffsetFactor = "_OffsetFactor";

	private static MaterialProperty _OffsetUnits = "_OffsetUnits";

	private static MaterialProperty _Cull = "_Cull";

	public readonly Sync<float2> TextureScale;

	public readonly Sync<float2> TextureOffset;

	public readonly Sync<colorX> AlbedoColor;

	public readonly AssetRef<ITexture2D> AlbedoTexture;

	public readonly Sync<colorX> EmissiveColor;

	public readonly AssetRef<ITexture2D> EmissiveMap;

	[NormalMap]
	public readonly AssetRef<ITexture2D> NormalMap;

	public readonly Sync<float> NormalScale;

	public readonly AssetRef<ITexture2D> OcclusionMap;

	/// <summary>
	/// The range is 0 to 16, and OnAwake sets the default to 4. UpdateMaterial writes the value to
	/// _TriBlendPower.
	/// </summary>
	[Range(0f, 16f, "0.00")]
	public readonly Sync<float> TriplanarBlendPower;

	/// <summary>
	/// This field only switches the _OBJECTSPACE keyword in UpdateKeywords.
	/// </summary>
	public readonly Sync<bool> ObjectSpace;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	public readonly Sync<Culling> Culling;

	/// <summary>
	/// This field picks the blend mode through TargetBlendMode, and in the specular subclass it
	/// also picks the shader.
	/// </summary>
	public readonly Sync<bool> Transparent;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static bool _propertyInitializationState;

	/// <summary>
	/// The explicit interface members read the synced values by implicit conversion and write them
	/// through Value. The texture members map to the Target of each AssetRef.
	/// </summary>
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

	/// <summary>
	/// Through the interface, BlendMode is always reported as Opaque, and any assigned value is
	/// discarded. Blending is set by the Transparent field instead.
	/// </summary>
	BlendMode IPBS_Material.BlendMode
	{
		get
		{
			return BlendMode.Opaque;
		}
		set
		{
		}
	}

	/// <summary>
	/// Through the interface, AlphaCutoff always reads 0, and any assigned value is discarded.
	/// </summary>
	float IPBS_Material.AlphaCutoff
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	Culling ICullingMaterial.Culling
	{
		get
		{
			return Culling;
		}
		set
		{
			this.Culling.Value = value;
		}
	}

	/// <summary>
	/// The base runs first, and then the defaults are set: white albedo, black emission, unit
	/// scale, normal scale 1, blend power 4 and back-face culling.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		TextureScale.Value = float2.One;
		NormalScale.Value = 1f;
		TriplanarBlendPower.Value = 4f;
		Culling.Value = FenrefenEngine.Culling.Back;
	}

	/// <summary>
	/// The flag lives in a static field, so the state is shared per type. The specular subclass
	/// keeps its own separate flag.
	/// </summary>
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

	/// <summary>
	/// When Transparent is false the blend mode is Opaque, and when it is true the mode is
	/// Transparent.
	/// </summary>
	private BlendMode TargetBlendMode
	{
		get
		{
			if (!Transparent.Value)
			{
				return BlendMode.Opaque;
			}
			return BlendMode.Transparent;
		}
	}

	/// <summary>
	/// The blend-mode keywords are rewritten only when Transparent has changed, and the texture and
	/// object-space keywords follow their fields.
	/// </summary>
	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		if (Transparent.WasChanged)
		{
			SetBlendModeKeywords(keywords, TargetBlendMode);
		}
		keywords.UpdateKeyword<ITexture2D>("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword<ITexture2D>("_EMISSIONTEX", EmissiveMap);
		keywords.UpdateKeyword<ITexture2D>("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword<ITexture2D>("_OCCLUSION", OcclusionMap);
		keywords.UpdateKeyword("_OBJECTSPACE", ObjectSpace);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateInstancing(true, ref _lastInstancing);
		// A change to either field re-applies the blend mode using ZWrite.Auto and the current
		// RenderQueue. Both flags are cleared by hand so that the same change is not applied again
		// on the next update. For example, turning Transparent on leads to
		// SetBlendMode(Transparent, Auto, queue).
		if (Transparent.WasChanged || RenderQueue.WasChanged)
		{
			Transparent.WasChanged = false;
			RenderQueue.WasChanged = false;
			SetBlendMode(ref writer, TargetBlendMode, ZWrite.Auto, RenderQueue);
		}
		writer.UpdateColor(_Color, AlbedoColor);
		writer.UpdateTexture(_MainTex, AlbedoTexture, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, base.AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_EmissionColor, EmissiveColor);
		writer.UpdateTexture(_EmissionMap, EmissiveMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, base.AssetManager.DarkCheckerTexture);
		writer.UpdateFloat(_NormalScale, NormalScale);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateFloat(_TriBlendPower, TriplanarBlendPower);
		writer.UpdateCulling(_Cull, Culling);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
	}

	/// <summary>
	/// For transparent data loaded without the ColorManagement feature flag, once loading finishes
	/// a StaticTexture2D used as the albedo gets sRGBAlpha as its preferred profile. Any other kind
	/// of texture is left as it is.
	/// </summary>
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (!control.GetFeatureFlag("ColorManagement").HasValue && Transparent)
		{
			control.OnLoaded(this, delegate
			{
				if (AlbedoTexture.Target is StaticTexture2D staticTexture2D)
				{
					staticTexture2D.PreferredProfile.Value = Renderite.Shared.ColorProfile.sRGBAlpha;
				}
			});
		}
	}
}
/// <summary>
/// The specular triplanar variant adds a specular color and map, exposes them through
/// IPBS_Specular, and swaps its shader when Transparent changes.
/// </summary>
[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_TriplanarSpecular : PBS_TriplanarMaterial, IPBS_Specular, IPBS_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	private static MaterialProperty _SpecularColor = "_SpecularColor";

	private static MaterialProperty _SpecularMap = "_SpecularMap";

	public readonly Sync<colorX> SpecularColor;

	public readonly AssetRef<ITexture2D> SpecularMap;

	// Each mode has its own shader reference, and GetShader fills only the one that the current
	// mode needs.
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _transparent;

	private static bool _propertyInitializationState;

	// Smoothness has no field of its own and is kept in the alpha of SpecularColor. The setter
	// keeps the RGB values and rebuilds the color with the new alpha, tagged as sRGB. For example,
	// (0.2, 0.2, 0.2, 0.5) with Smoothness set to 0.8 becomes (0.2, 0.2, 0.2, 0.8).
	public float Smoothness
	{
		get
		{
			return SpecularColor.Value.a;
		}
		set
		{
			float3 rgb = SpecularColor.Value.rgb;
			SpecularColor.Value = new colorX(in rgb, value, Renderite.Shared.ColorProfile.sRGB);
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
			return _propertyInitializationState;
		}
		protected set
		{
			_propertyInitializationState = value;
		}
	}

	// When Transparent is true, the transparent specular shader is used; otherwise the regular one
	// is used. Each shader is cached in its own reference.
	protected override Shader GetShader()
	{
		if (Transparent)
		{
			return EnsureSharedShader(_transparent, OfficialAssets.Shaders.PBSTriplanarTransparentSpecular).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSTriplanarSpecular).Asset;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_SPECULARMAP", SpecularMap);
	}

	// The base writes the shared state and the blend mode first, and then the specular color and
	// map are appended.
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateColor(_SpecularColor, SpecularColor);
		writer.UpdateTexture(_SpecularMap, SpecularMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
	}
}
