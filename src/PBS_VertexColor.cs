/*
 * Abstract base for the vertex-color PBS materials. It holds the synced fields shared by the
 * metallic and specular variants: texture transform, albedo, emission, normal and occlusion maps,
 * culling, alpha handling, depth offsets and render queue. It exposes these through IPBS_Material
 * and ICullingMaterial. OnAwake sets the starting values. UpdateKeywords turns the texture and
 * alpha keywords on or off, and UpdateMaterial pushes every property to the shader. Subclasses
 * call both base methods and then add their own keywords and values. The render queue is sent only
 * when AlphaHandling or RenderQueue has changed.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class PBS_VertexColor : MaterialProvider, IPBS_Material, IComponent, IComponentBase, IWorldElement, IDestroyable, IUpdatable, IWorker, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICullingMaterial
{
	private static MaterialProperty _Cull = "_Cull";

	/// <summary>
	/// One property holds both the scale and the offset, packed by UpdateST in UpdateMaterial.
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

	private static MaterialProperty _OffsetFactor = "_OffsetFactor";

	private static MaterialProperty _OffsetUnits = "_OffsetUnits";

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
	/// Set to Linear in OnAwake; MaterialHelper turns it into keywords during UpdateKeywords.
	/// </summary>
	public readonly Sync<ColorProfile> VertexColorInterpolationSpace;

	public readonly Sync<FenrefenEngine.Culling> Culling;

	public readonly Sync<FenrefenEngine.AlphaHandling> AlphaHandling;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> AlphaClip;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// Any negative value means the render queue is derived from AlphaHandling in UpdateMaterial,
	/// instead of being used as given.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// Static, so all instances of this class share one initialization flag.
	/// </summary>
	private static bool _propertyInitializationState { get; set; }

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

	float IPBS_Material.AlphaCutoff
	{
		get
		{
			return AlphaClip;
		}
		set
		{
			AlphaClip.Value = value;
		}
	}

	/// <summary>
	/// The getter maps the three AlphaHandling values; any other value reads as Opaque.
	/// </summary>
	BlendMode IPBS_Material.BlendMode
	{
		get
		{
			return AlphaHandling.Value switch
			{
				FenrefenEngine.AlphaHandling.Opaque => BlendMode.Opaque, 
				FenrefenEngine.AlphaHandling.AlphaClip => BlendMode.Cutout, 
				FenrefenEngine.AlphaHandling.AlphaBlend => BlendMode.Transparent, 
				_ => BlendMode.Opaque, 
			};
		}
		// Additive has no AlphaHandling of its own, so it becomes AlphaBlend and reads back as
		// Transparent. Cutout becomes AlphaClip, and every other value becomes Opaque.
		set
		{
			switch (value)
			{
			case BlendMode.Cutout:
				AlphaHandling.Value = FenrefenEngine.AlphaHandling.AlphaClip;
				break;
			case BlendMode.Transparent:
			case BlendMode.Additive:
				AlphaHandling.Value = FenrefenEngine.AlphaHandling.AlphaBlend;
				break;
			case BlendMode.Opaque:
			default:
				AlphaHandling.Value = FenrefenEngine.AlphaHandling.Opaque;
				break;
			}
		}
	}

	FenrefenEngine.Culling ICullingMaterial.Culling
	{
		get
		{
			return Culling.Value;
		}
		set
		{
			Culling.Value = value;
		}
	}

	/// <summary>
	/// Runs after base.OnAwake. Fields not set here, such as TextureOffset, AlphaClip and the depth
	/// offsets, keep their type defaults. RenderQueue's default of -1 comes from its attribute
	/// instead.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		TextureScale.Value = float2.One;
		Culling.Value = FenrefenEngine.Culling.Back;
		NormalScale.Value = 1f;
		AlphaHandling.Value = FenrefenEngine.AlphaHandling.Opaque;
		VertexColorInterpolationSpace.Value = ColorProfile.Linear;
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
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword("_OCCLUSION", OcclusionMap);
		// The alpha keywords are reset only on a change or on first initialization. Opaque clears
		// both of them. WasChanged is not cleared here, because UpdateMaterial reads it to decide
		// on the render queue and then clears it.
		if (AlphaHandling.WasChanged || keywords.NeedsInitialization)
		{
			keywords.SetKeyword("_ALPHACLIP", AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaClip);
			keywords.SetKeyword("_TRANSPARENT", AlphaHandling.Value == FenrefenEngine.AlphaHandling.AlphaBlend);
		}
		MaterialHelper.UpdateVertexColorInterpolationSpace(keywords, VertexColorInterpolationSpace);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Always asks for instancing, and _lastInstancing records the last state that was sent.
		writer.UpdateInstancing(true, ref _lastInstancing);
		writer.UpdateCulling(_Cull, Culling);
		writer.UpdateTexture(_MainTex, AlbedoTexture, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateColor(_Color, AlbedoColor);
		// Scale and offset are combined into the single _MainTex_ST value.
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_EmissionColor, EmissiveColor);
		writer.UpdateTexture(_EmissionMap, EmissiveMap, ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		writer.UpdateFloat(_NormalScale, NormalScale);
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		writer.UpdateFloat(_AlphaClip, AlphaClip);
		// Both flags are cleared before writing, so later updates skip this block until one of
		// them changes again.
		if (AlphaHandling.WasChanged || RenderQueue.WasChanged)
		{
			AlphaHandling.WasChanged = false;
			RenderQueue.WasChanged = false;
			int renderQueue = RenderQueue;
			// For example, RenderQueue -1 with AlphaClip gives 2450 and with AlphaBlend gives
			// 3000. A set value such as 2100 is used as it is, whatever the alpha handling.
			if (renderQueue < 0)
			{
				// An AlphaHandling value outside the three cases leaves the negative number in
				// place.
				renderQueue = AlphaHandling.Value switch
				{
					FenrefenEngine.AlphaHandling.Opaque => 2000, 
					FenrefenEngine.AlphaHandling.AlphaClip => 2450, 
					FenrefenEngine.AlphaHandling.AlphaBlend => 3000, 
					_ => renderQueue, 
				};
			}
			writer.SetRenderQueue(renderQueue);
		}
	}
}
