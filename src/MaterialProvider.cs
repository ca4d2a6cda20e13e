/*
 * Turns a component's settings into material updates. GenerateMaterialUpdate resolves a fully
 * loaded shader, lets the subclass set keywords, and requests the matching shader variant. Only
 * after that variant has arrived does it begin the writer, set the shader if it changed, and call
 * UpdateMaterial. Variant requests complete through VariantAvailable, which shares the request
 * fields with the update path under variantLock and registers another update when one was
 * deferred. The blend helpers turn a BlendMode into keywords on the keyword pass, and into render
 * type, blend factors, ZWrite and render queue on the write pass.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract class MaterialProvider : MaterialProviderBase<Material>
{
	private static MaterialProperty DefaultSrcBlendProp = new MaterialProperty("_SrcBlend");

	private static MaterialProperty DefaultDstBlendProp = new MaterialProperty("_DstBlend");

	private static MaterialProperty DefaultSrcAddBlendProp = new MaterialProperty("_SrcBlendAdd");

	private static MaterialProperty DefaultDstAddBlendProp = new MaterialProperty("_DstBlendAdd");

	private static MaterialProperty DefaultZWriteProp = new MaterialProperty("_ZWrite");

	/// <summary>
	/// Keyword set built for the current metadata shader. It is rebuilt whenever GetShader yields a
	/// different loaded shader, and is null while none is available.
	/// </summary>
	private ShaderKeywords keywords;

	/// <summary>
	/// Raw keyword variant that was last requested, compared against keywords.Variant to detect
	/// when a new request is needed.
	/// </summary>
	private uint? lastRawVariant;

	/// <summary>
	/// Variant index actually requested from the metadata shader, as returned by GetProperVariant.
	/// VariantAvailable matches against it and FreeVariant releases it.
	/// </summary>
	private uint? requestedVariant;

	private Shader requestedMetadataShader;

	/// <summary>
	/// Null until VariantAvailable delivers the variant for the current request; updates are not
	/// written while it is null.
	/// </summary>
	private Shader requestedVariantShader;

	/// <summary>
	/// True only while GenerateMaterialUpdate has returned early and needs VariantAvailable to
	/// register a new update.
	/// </summary>
	private bool waitingForApply;

	/// <summary>
	/// Guards the request fields shared between the update pass and the VariantAvailable callback.
	/// </summary>
	private object variantLock = new object();

	/// <summary>
	/// Starts true, so the first applied update sends the shader. A new variant or Reinitialize
	/// sets it again.
	/// </summary>
	private bool shaderChanged = true;

	protected bool? _lastInstancing;

	/// <summary>
	/// Last written state of each blend keyword, passed by reference to UpdateKeyword. Null means
	/// unknown, so the next pass writes it.
	/// </summary>
	private bool? _lastCutoutFlag;

	private bool? _lastAlphaBlendFlag;

	private bool? _lastAlphaPremultiplyFlag;

	public override System.Type GizmoType => typeof(MaterialGizmo);

	public uint? RawVariant => lastRawVariant;

	public uint? RequestedVariant => requestedVariant;

	public bool WaitingForApply => waitingForApply;

	protected abstract void UpdateKeywords(ShaderKeywords keywords);

	protected abstract void UpdateMaterial(ref MaterialUpdateWriter writer);

	protected abstract Shader GetShader();

	/// <summary>
	/// Forces the next applied update to resend the shader and to treat every blend keyword state
	/// as unknown.
	/// </summary>
	protected override void Reinitialize()
	{
		shaderChanged = true;
		_lastCutoutFlag = null;
		_lastAlphaBlendFlag = null;
		_lastAlphaPremultiplyFlag = null;
	}

	protected override void RegisterUpdate()
	{
		base.World.Render.Materials.RegisterMaterialToUpdate(this);
	}

	public bool GenerateMaterialUpdate(ref MaterialUpdateWriter writer)
	{
		Shader shader = GetShader();
		// A shader that is still loading is treated as absent, so keywords are never built from
		// incomplete metadata.
		if (shader != null && shader.LoadState != AssetLoadState.FullyLoaded)
		{
			shader = null;
		}
		// When keywords and shader are both null, the null-conditional comparison is equal and
		// nothing is reset. Any other mismatch frees the old variant request and replaces the
		// keyword set.
		if (keywords?.MetadataShader != shader)
		{
			ClearRequestedVariant();
			if (shader != null)
			{
				keywords = new ShaderKeywords(shader);
			}
			else
			{
				keywords = null;
			}
		}
		// With no loaded shader, the asset is reported as not updated and nothing is written.
		if (shader == null)
		{
			MaterialAssetUpdated(false);
			return false;
		}
		UpdateKeywords(keywords);
		keywords.SetInitialized();
		// A change is either a different metadata shader or different raw keyword bits. For
		// example, assigning a normal map flips _NORMALMAP, which alters keywords.Variant and
		// triggers a new request.
		bool variantChanged = keywords.MetadataShader != requestedMetadataShader || keywords.Variant != lastRawVariant;
		if (variantChanged)
		{
			// Applies _markWasChanged to every sync member. This makes WasChanged-guarded writes
			// such as UpdateBlendMode run again against the new variant.
			ForeachSyncMember(_markWasChanged);
		}
		if (variantChanged)
		{
			// The lock is held across the whole request so VariantAvailable never sees the fields
			// half replaced. Because C# locks are reentrant, a callback made synchronously by
			// RequestVariant on this thread can still enter and set requestedVariantShader.
			lock (variantLock)
			{
				shaderChanged = true;
				ClearRequestedVariant();
				requestedMetadataShader = keywords.MetadataShader;
				lastRawVariant = keywords.Variant;
				// Both values are kept. The raw Variant detects later keyword changes, while the
				// proper variant is what the callback and FreeVariant refer to.
				requestedVariant = keywords.GetProperVariant();
				requestedVariantShader = null;
				requestedMetadataShader.RequestVariant(requestedVariant.Value, VariantAvailable);
				// If the variant did not arrive during RequestVariant, the wait is flagged and the
				// update returns false, leaving VariantAvailable to trigger the next attempt.
				if (requestedVariantShader == null)
				{
					waitingForApply = true;
					if (requestedVariantShader != null && waitingForApply)
					{
						waitingForApply = false;
					}
					else
					{
						return false;
					}
				}
			}
		}
		// The requested variant has not arrived yet; VariantAvailable registers another update.
		if (requestedVariantShader == null)
		{
			return false;
		}
		writer.BeginUpdate(base.Asset);
		// The shader is sent once per variant change rather than on every update.
		if (shaderChanged)
		{
			writer.SetShader(requestedVariantShader);
			shaderChanged = false;
		}
		UpdateMaterial(ref writer);
		return true;
	}

	/// <summary>
	/// Returns null for a null URL. Local elements get a local registered component keyed by the
	/// URL string. Others get a shared StaticShader keyed by the URL's signature, created under the
	/// world's Shaders slot and marked non-persistent.
	/// </summary>
	protected StaticShader GetSharedShader(Uri url)
	{
		if (url == null)
		{
			return null;
		}
		if (IsLocalElement)
		{
			return base.World.GetLocalRegisteredComponent<StaticShader>(url.OriginalString, delegate(StaticShader provider)
			{
				provider.URL.Value = url;
			});
		}
		StaticShader sharedComponentOrCreate = SharedComponents.GetSharedComponentOrCreate(base.World, Cloud.Assets.DBSignature(url), delegate(StaticShader provider)
		{
			provider.URL.Value = url;
		}, 0, replaceExisting: false, updateExisting: false, GetShaderRoot);
		sharedComponentOrCreate.Persistent = false;
		return sharedComponentOrCreate;
	}

	protected IAssetProvider<Shader> EnsureSharedShader(AssetRef<Shader> assetRef, Uri url)
	{
		// The target is replaced only when it is empty or points at a different URL, so repeated
		// calls with the same URL keep the existing reference.
		if (assetRef.Target == null || ((StaticShader)assetRef.Target).URL?.Value != url)
		{
			assetRef.Target = GetSharedShader(url);
		}
		return assetRef.Target;
	}

	/// <summary>
	/// Frees the outstanding request on its metadata shader, then resets every request field. With
	/// requestedMetadataShader cleared, a late callback for the old request returns early.
	/// </summary>
	private void ClearRequestedVariant()
	{
		lock (variantLock)
		{
			requestedMetadataShader?.FreeVariant(requestedVariant.Value);
			requestedMetadataShader = null;
			lastRawVariant = null;
			requestedVariant = null;
			requestedVariantShader = null;
		}
	}

	private void VariantAvailable(Shader metadata, uint variantIndex, Shader variant)
	{
		lock (variantLock)
		{
			// Drops replies that no longer match the current request, such as a variant freed
			// after the keywords changed.
			if (metadata != requestedMetadataShader || requestedVariant != variantIndex)
			{
				return;
			}
			requestedVariantShader = variant;
			// Registers an update only if GenerateMaterialUpdate returned early waiting for this
			// variant. Otherwise the next scheduled update picks it up.
			if (waitingForApply)
			{
				waitingForApply = false;
				RegisterUpdate();
			}
		}
	}

	private Slot GetShaderRoot()
	{
		return base.World.AssetsSlot.FindChildOrAdd("Shaders");
	}

	/// <summary>
	/// Overridable hooks used by the blend helpers. Returning null for a flag name or for
	/// ZWriteProp skips that keyword or property entirely.
	/// </summary>
	protected virtual bool UseLateRenderQueue => false;

	protected virtual bool MultipassLighting => false;

	protected virtual MaterialProperty SrcBlendProp => DefaultSrcBlendProp;

	protected virtual MaterialProperty DstBlendProp => DefaultDstBlendProp;

	protected virtual MaterialProperty SrcAddBlendProp => DefaultSrcAddBlendProp;

	protected virtual MaterialProperty DstAddBlendProp => DefaultDstAddBlendProp;

	protected virtual string CutoutFlag => "_ALPHATEST";

	protected virtual string AlphaBlendFlag => null;

	protected virtual string AlphaPremultiplyFlag => null;

	protected virtual MaterialProperty ZWriteProp => DefaultZWriteProp;

	protected virtual int? OverrideOpaqueRenderQueue => null;

	protected virtual int? OverrideCutoutRenderQueue => null;

	protected virtual int? OverrideTransparentRenderQueue => null;

	protected virtual bool OpaqueAutoZWrite => true;

	protected virtual void SetBlendModeKeywords(ShaderKeywords keywords, Sync<BlendMode> mode)
	{
		// Keywords are rewritten only when the mode changed or the keyword set has not been
		// initialized yet.
		if (mode.WasChanged || keywords.NeedsInitialization)
		{
			SetBlendModeKeywords(keywords, mode.Value);
		}
	}

	protected virtual void SetBlendModeKeywords(ShaderKeywords keywords, BlendMode mode)
	{
		// Opaque and unlisted modes leave all three flags false. Alpha, Additive and Multiply
		// share the alpha blend flag, and Transparent uses premultiply.
		bool useCutout = false;
		bool useAlphaBlend = false;
		bool useAlphaPremultiply = false;
		switch (mode)
		{
		case BlendMode.Cutout:
			useCutout = true;
			break;
		case BlendMode.Alpha:
		case BlendMode.Additive:
		case BlendMode.Multiply:
			useAlphaBlend = true;
			break;
		case BlendMode.Transparent:
			useAlphaPremultiply = true;
			break;
		default:
			Debug.Warning("Unsupported BlendMode: " + mode);
			break;
		case BlendMode.Opaque:
			break;
		}
		if (CutoutFlag != null)
		{
			// Each flag is passed with its cached last state, so UpdateKeyword can compare against
			// what was set before.
			keywords.UpdateKeyword(CutoutFlag, ref _lastCutoutFlag, useCutout);
		}
		if (AlphaBlendFlag != null)
		{
			keywords.UpdateKeyword(AlphaBlendFlag, ref _lastAlphaBlendFlag, useAlphaBlend);
		}
		if (AlphaPremultiplyFlag != null)
		{
			keywords.UpdateKeyword(AlphaPremultiplyFlag, ref _lastAlphaPremultiplyFlag, useAlphaPremultiply);
		}
	}

	protected virtual void UpdateBlendMode(ref MaterialUpdateWriter writer, Sync<BlendMode> mode, Sync<ZWrite> zwrite = null, Sync<int> renderQueue = null)
	{
		// Writes only if one of the supplied syncs changed, and clears all their WasChanged flags
		// first. A missing zwrite falls back to Auto, and a missing render queue falls back to -1.
		if (mode.WasChanged || zwrite?.WasChanged == true || renderQueue?.WasChanged == true)
		{
			mode.WasChanged = false;
			if (zwrite != null)
			{
				zwrite.WasChanged = false;
			}
			if (renderQueue != null)
			{
				renderQueue.WasChanged = false;
			}
			SetBlendMode(ref writer, mode.Value, (zwrite != null) ? zwrite.Value : ZWrite.Auto, (renderQueue != null) ? renderQueue.Value : (-1));
		}
	}

	protected virtual void SetBlendMode(ref MaterialUpdateWriter writer, BlendMode mode, ZWrite zwrite = ZWrite.Auto, int renderQueue = -1)
	{
		int modeRenderQueue;
		// Unlisted modes fall into the opaque branch with a warning. Opaque and Cutout write the
		// same blend factors and differ only in render type and queue.
		switch (mode)
		{
		default:
		case BlendMode.Opaque:
		{
			if (mode != BlendMode.Opaque)
			{
				Debug.Warning("Unsupported BlendMode: " + mode);
			}
			// Without an override, Opaque resolves to 2550 when UseLateRenderQueue is true and to
			// 2000 otherwise.
			int opaqueQueue = OverrideOpaqueRenderQueue ?? (UseLateRenderQueue ? 2550 : 2000);
			writer.SetRenderType(Renderite.Shared.MaterialRenderType.Opaque);
			writer.SetFloat(SrcBlendProp, 1f);
			writer.SetFloat(DstBlendProp, 0f);
			// Additive-pass factors are written only for shaders that declare multipass lighting.
			if (MultipassLighting)
			{
				writer.SetFloat(SrcAddBlendProp, 1f);
				writer.SetFloat(DstAddBlendProp, 1f);
			}
			modeRenderQueue = opaqueQueue;
			break;
		}
		case BlendMode.Cutout:
		{
			int cutoutQueue = OverrideCutoutRenderQueue ?? (UseLateRenderQueue ? 2750 : 2450);
			writer.SetRenderType(Renderite.Shared.MaterialRenderType.TransparentCutout);
			writer.SetFloat(SrcBlendProp, 1f);
			writer.SetFloat(DstBlendProp, 0f);
			if (MultipassLighting)
			{
				writer.SetFloat(SrcAddBlendProp, 1f);
				writer.SetFloat(DstAddBlendProp, 1f);
			}
			modeRenderQueue = cutoutQueue;
			break;
		}
		case BlendMode.Alpha:
		{
			// Every transparent mode shares queue 3000 unless overridden, whatever
			// UseLateRenderQueue is.
			modeRenderQueue = (OverrideTransparentRenderQueue ?? 3000);
			writer.SetRenderType(Renderite.Shared.MaterialRenderType.Transparent);
			writer.SetFloat(SrcBlendProp, 5f);
			writer.SetFloat(DstBlendProp, 10f);
			if (MultipassLighting)
			{
				writer.SetFloat(SrcAddBlendProp, 5f);
				writer.SetFloat(DstAddBlendProp, 1f);
			}
			break;
		}
		case BlendMode.Transparent:
		{
			modeRenderQueue = (OverrideTransparentRenderQueue ?? 3000);
			writer.SetRenderType(Renderite.Shared.MaterialRenderType.Transparent);
			writer.SetFloat(SrcBlendProp, 1f);
			writer.SetFloat(DstBlendProp, 10f);
			if (MultipassLighting)
			{
				writer.SetFloat(SrcAddBlendProp, 5f);
				writer.SetFloat(DstAddBlendProp, 1f);
			}
			break;
		}
		case BlendMode.Additive:
		{
			modeRenderQueue = (OverrideTransparentRenderQueue ?? 3000);
			writer.SetRenderType(Renderite.Shared.MaterialRenderType.Transparent);
			writer.SetFloat(SrcBlendProp, 1f);
			writer.SetFloat(DstBlendProp, 1f);
			if (MultipassLighting)
			{
				writer.SetFloat(SrcAddBlendProp, 1f);
				writer.SetFloat(DstAddBlendProp, 1f);
			}
			break;
		}
		case BlendMode.Multiply:
		{
			modeRenderQueue = (OverrideTransparentRenderQueue ?? 3000);
			writer.SetRenderType(Renderite.Shared.MaterialRenderType.Transparent);
			writer.SetFloat(SrcBlendProp, 2f);
			writer.SetFloat(DstBlendProp, 0f);
			if (MultipassLighting)
			{
				writer.SetFloat(SrcAddBlendProp, 2f);
				writer.SetFloat(DstAddBlendProp, 0f);
			}
			break;
		}
		}
		if (ZWriteProp != null)
		{
			// ZWrite is resolved from the requested setting, the mode and OpaqueAutoZWrite, then
			// written as 1 or 0.
			writer.SetFloat(ZWriteProp, MaterialHelper.GetZWrite(zwrite, mode, OpaqueAutoZWrite) ? 1f : 0f);
		}
		// A negative queue keeps the mode's queue. For example, -1 on a late-queue opaque material
		// writes 2550, while 2100 would be written unchanged.
		if (renderQueue < 0)
		{
			writer.SetRenderQueue(modeRenderQueue);
		}
		else
		{
			writer.SetRenderQueue(renderQueue);
		}
	}

	protected override void OnDispose()
	{
		// Releases any outstanding variant request before the base disposal runs.
		ClearRequestedVariant();
		base.OnDispose();
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		// Binds a MaterialAssetMetadata component to this material, then shows its variant ids and
		// waiting flag as localized text.
		MaterialAssetMetadata materialAssetMetadata = ui.Root.AttachComponent<MaterialAssetMetadata>();
		materialAssetMetadata.Material.Target = this;
		ui.Text(Elements.Core.LocaleHelper.AsLocaleKey("Inspector.Material.VariantInfo", ("variantID", materialAssetMetadata.VariantID), ("rawVariantID", materialAssetMetadata.RawVariantID)));
		ui.Text(Elements.Core.LocaleHelper.AsLocaleKey("Inspector.Material.WaitingForApply", null, "waiting", materialAssetMetadata.WaitingForApply));
	}

	/// <summary>
	/// Typed shortcuts over GetProviders for static textures and cubemaps.
	/// </summary>
	public HashSet<StaticTexture2D> GetStatic2DTextures()
	{
		return GetProviders<StaticTexture2D>();
	}

	public void GetStatic2DTextures(HashSet<StaticTexture2D> textures)
	{
		GetProviders(textures);
	}

	public HashSet<StaticCubemap> GetStaticCubemaps()
	{
		return GetProviders<StaticCubemap>();
	}

	public void GetStaticCubemaps(HashSet<StaticCubemap> textures)
	{
		GetProviders(textures);
	}

	public HashSet<P> GetProviders<P>()
	{
		HashSet<P> providers = new HashSet<P>();
		GetProviders(providers);
		return providers;
	}

	/// <summary>
	/// Visits every asset reference sync member and adds targets of type P. The caller's set is
	/// appended to rather than cleared, and the HashSet keeps a target referenced twice only once.
	/// </summary>
	public void GetProviders<P>(HashSet<P> providers)
	{
		ForeachSyncMember(delegate(IAssetRef r)
		{
			if (r.Target is P item)
			{
				providers.Add(item);
			}
		});
	}
}
