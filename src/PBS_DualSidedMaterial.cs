/*
 * Provides an abstract two-sided PBS material whose synced fields are exposed through the
 * IPBS_Material interface and written to the shader on each update. The interface's BlendMode is
 * translated to and from the AlphaHandling field. AlphaHandling also drives the _ALPHACLIP keyword
 * and, when no render queue is set, the queue itself. UpdateMaterial writes all texture, color and
 * float properties every time, then recalculates the render queue only when AlphaHandling or
 * RenderQueue changed, clearing both change flags afterward.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class PBS_DualSidedMaterial : MaterialProvider, IPBS_Material, IAssetProvider<Material>, IAssetProvider, ICullingMaterial, IComponent, IComponentBase, IWorldElement, IDestroyable, IWorker, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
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

	public readonly Sync<Culling> Culling;

	/// <summary>
	/// Takes Opaque, AlphaClip or AlphaBlend; it controls the _ALPHACLIP keyword and the default
	/// render queue.
	/// </summary>
	public readonly Sync<global::FenrefenEngine.AlphaHandling> AlphaHandling;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> AlphaClip;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// Negative values, including the -1 default, mean UpdateMaterial chooses the queue from
	/// AlphaHandling.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _EmissionColor = new MaterialProperty("_EmissionColor");

	private static MaterialProperty _EmissionMap = new MaterialProperty("_EmissionMap");

	private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");

	private static MaterialProperty _NormalScale = new MaterialProperty("_NormalScale");

	private static MaterialProperty _OcclusionMap = new MaterialProperty("_OcclusionMap");

	private static MaterialProperty _AlphaClip = new MaterialProperty("_AlphaClip");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	/// <summary>
	/// Static initialization flag shared by all instances of this class.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// The explicit interface members forward to the synced fields; the texture members read and
	/// write the AssetRef targets.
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
	/// The interface's AlphaCutoff maps onto AlphaClip.
	/// </summary>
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

	BlendMode IPBS_Material.BlendMode
	{
		get
		{
			// AlphaClip reads as Cutout, AlphaBlend reads as Transparent, and anything else reads
			// as Opaque.
			return AlphaHandling.Value switch
			{
				global::FenrefenEngine.AlphaHandling.AlphaClip => BlendMode.Cutout, 
				global::FenrefenEngine.AlphaHandling.AlphaBlend => BlendMode.Transparent, 
				_ => BlendMode.Opaque, 
			};
		}
		set
		{
			// Both Alpha and Transparent become AlphaBlend, so setting Alpha and reading it back
			// yields Transparent; any mode not listed falls back to Opaque.
			switch (value)
			{
			case BlendMode.Cutout:
				AlphaHandling.Value = global::FenrefenEngine.AlphaHandling.AlphaClip;
				break;
			case BlendMode.Alpha:
			case BlendMode.Transparent:
				AlphaHandling.Value = global::FenrefenEngine.AlphaHandling.AlphaBlend;
				break;
			default:
				AlphaHandling.Value = global::FenrefenEngine.AlphaHandling.Opaque;
				break;
			}
		}
	}

	Culling ICullingMaterial.Culling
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

	protected override void OnAwake()
	{
		base.OnAwake();
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		TextureScale.Value = float2.One;
		NormalScale.Value = 1f;
		// Culling is off by default, so both faces are drawn.
		Culling.Value = global::FenrefenEngine.Culling.Off;
		AlphaHandling.Value = global::FenrefenEngine.AlphaHandling.Opaque;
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
		// Each texture keyword is updated from its AssetRef, so the keywords follow the assigned
		// maps.
		keywords.UpdateKeyword("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword("_EMISSIONTEX", EmissiveMap);
		keywords.UpdateKeyword("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword("_OCCLUSION", OcclusionMap);
		// AlphaHandling.WasChanged is not cleared here; UpdateMaterial clears it, and
		// NeedsInitialization makes the first pass set _ALPHACLIP even without a change.
		if (AlphaHandling.WasChanged || keywords.NeedsInitialization)
		{
			keywords.SetKeyword("_ALPHACLIP", AlphaHandling.Value == global::FenrefenEngine.AlphaHandling.AlphaClip);
		}
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateInstancing(enabled: true, ref _lastInstancing);
		writer.UpdateCulling((int)_Cull, Culling);
		writer.UpdateTexture((int)_MainTex, AlbedoTexture, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateColor((int)_Color, AlbedoColor);
		writer.UpdateST((int)_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor((int)_EmissionColor, EmissiveColor);
		writer.UpdateTexture((int)_EmissionMap, EmissiveMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, AssetManager.DarkCheckerTexture);
		writer.UpdateNormalMap((int)_NormalMap, NormalMap);
		writer.UpdateFloat((int)_NormalScale, NormalScale);
		writer.UpdateTexture((int)_OcclusionMap, OcclusionMap, Renderite.Shared.ColorProfile.sRGB);
		writer.UpdateFloat((int)_AlphaClip, AlphaClip);
		writer.UpdateFloat((int)_OffsetFactor, OffsetFactor);
		writer.UpdateFloat((int)_OffsetUnits, OffsetUnits);
		// This check comes last so the property writes above run on every update; the queue work
		// below runs only after a change to either field.
		if (!AlphaHandling.WasChanged && !RenderQueue.WasChanged)
		{
			return;
		}
		AlphaHandling.WasChanged = false;
		RenderQueue.WasChanged = false;
		int renderQueue = RenderQueue.Value;
		// A negative queue takes a default from AlphaHandling: Opaque gives 2000, AlphaClip 2450
		// and AlphaBlend 3000. With the default -1 and AlphaClip, 2450 is written; an explicit
		// value such as 2500 is written unchanged.
		if (renderQueue < 0)
		{
			switch (AlphaHandling.Value)
			{
			case global::FenrefenEngine.AlphaHandling.Opaque:
				renderQueue = 2000;
				break;
			case global::FenrefenEngine.AlphaHandling.AlphaClip:
				renderQueue = 2450;
				break;
			case global::FenrefenEngine.AlphaHandling.AlphaBlend:
				renderQueue = 3000;
				break;
			}
		}
		writer.SetRenderQueue(renderQueue);
	}
}
