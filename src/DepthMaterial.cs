using System;
using Elements.Core;
using SkyFrost.Base;
using FenrefenEngine.Undo;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Materials/Filters")]
public class DepthMaterial : SingleShaderUI_StencilMaterial
{
	public readonly Sync<float> Multiply;

	public readonly Sync<float> Offset;

	public readonly Sync<bool> Clip;

	public readonly Sync<float> ClipStart;

	public readonly Sync<float> ClipEnd;

	public readonly Sync<BlendMode> BlendMode;

	public readonly Sync<Sidedness> Sidedness;

	public readonly Sync<ZWrite> ZWrite;

	public readonly Sync<ZTest> ZTest;

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");

	private static MaterialProperty _Multiply = new MaterialProperty("_Multiply");

	private static MaterialProperty _Offset = new MaterialProperty("_Offset");

	private static MaterialProperty _ClipMin = new MaterialProperty("_ClipMin");

	private static MaterialProperty _ClipMax = new MaterialProperty("_ClipMax");

	/// <summary>
	/// All three queue overrides return the same value, so this material draws at queue 3500
	/// whatever its blend mode.
	/// </summary>
	protected override int? OverrideOpaqueRenderQueue => 3500;

	protected override int? OverrideCutoutRenderQueue => 3500;

	protected override int? OverrideTransparentRenderQueue => 3500;

	protected override bool OpaqueAutoZWrite => false;

	protected override string CutoutFlag => null;

	/// <summary>
	/// Static, so one initialization flag is shared by every DepthMaterial instance rather than
	/// held per instance.
	/// </summary>
	private static bool _propertyInitializationState;

	/// <summary>
	/// Sets the defaults: a multiplier of 1, a clip range ending at 10, opaque blending, front-face
	/// rendering, automatic depth writes and a less-or-equal depth test.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		Multiply.Value = 1f;
		ClipEnd.Value = 10f;
		BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
		Sidedness.Value = FenrefenEngine.Sidedness.Front;
		ZWrite.Value = FenrefenEngine.ZWrite.Auto;
		ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
	}

	protected override Uri ShaderURL => OfficialAssets.Shaders.GetDepth;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		SetBlendModeKeywords(keywords, BlendMode);
		// The CLIP keyword follows the Clip toggle; ClipStart and ClipEnd are still written as
		// _ClipMin and _ClipMax below.
		keywords.UpdateKeyword("CLIP", Clip);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		// Culling depends on both sidedness and blend mode, so a change to either one rewrites
		// _Cull.
		if (BlendMode.WasChanged || Sidedness.WasChanged)
		{
			// Only the Sidedness change flag is cleared here; the BlendMode flag is left as it is
			// and passed on to UpdateBlendMode.
			Sidedness.WasChanged = false;
			writer.SetFloat(_Cull, (int)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
		}
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		writer.UpdateZTest(_ZTest, ZTest);
		// The Update* calls take the synced fields themselves, not their values.
		writer.UpdateFloat(_Multiply, Multiply);
		writer.UpdateFloat(_Offset, Offset);
		writer.UpdateFloat(_ClipMin, ClipStart);
		writer.UpdateFloat(_ClipMax, ClipEnd);
	}
}
