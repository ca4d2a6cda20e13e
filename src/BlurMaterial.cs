/*
 * Material for the blur shader that pins the render queue to 3500 for every blend mode, defaults
 * to front faces and automatic depth writes, and switches the REFRACT keyword from Refract.
 * Culling and blend state go to the material only when their fields have changed, and the changed
 * flags are cleared so later updates skip them.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A filter that blurs what is behind the surface, optionally bending it as a refracting surface
/// would (Refract).
/// </summary>
[Category(new string[] { "Assets/Materials/Filters" })]
public class BlurMaterial : SingleShaderUI_StencilMaterial
{
	public readonly Sync<bool> Refract;

	public readonly Sync<Sidedness> Sidedness;

	public readonly Sync<ZWrite> ZWrite;

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	// Static, so one initialization state is shared by every BlurMaterial instance.
	private static bool _propertyInitializationState;

	// Filters draw after the transparent queue, over what they blur.
	protected override int? OverrideOpaqueRenderQueue => 3500;

	protected override int? OverrideCutoutRenderQueue => 3500;

	protected override int? OverrideTransparentRenderQueue => 3500;

	protected override bool OpaqueAutoZWrite => false;

	protected override string CutoutFlag => null;

	protected override Uri ShaderURL => OfficialAssets.Shaders._06_23_2024.Blur;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Sidedness.Value = FenrefenEngine.Sidedness.Front;
		ZWrite.Value = FenrefenEngine.ZWrite.Auto;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword("REFRACT", Refract);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// GetWasChangedAndClear reads and resets the flag in one step, so culling is sent once per
		// change. Culling is computed as for an opaque surface.
		if (Sidedness.GetWasChangedAndClear())
		{
			writer.SetFloat(_Cull, (float)Sidedness.Value.GetCulling(transparent: false));
		}
		// Both flags are cleared before the blend mode is written. The mode is always Opaque; only
		// the depth write and the queue vary.
		if (ZWrite.WasChanged || RenderQueue.WasChanged)
		{
			ZWrite.WasChanged = false;
			RenderQueue.WasChanged = false;
			SetBlendMode(ref writer, BlendMode.Opaque, ZWrite.Value, RenderQueue.Value);
		}
	}
}
