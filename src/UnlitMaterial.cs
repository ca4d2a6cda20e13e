/*
 * Unlit material drawn with a single shader. OnAwake sets its defaults. UpdateKeywords turns
 * shader features on or off from the texture, normal-map decoding, vertex colors, billboard
 * geometry and stereo texture transform. UpdateMaterial writes culling, blend state, texture,
 * color, cutoff, depth settings and the per-eye texture transforms. The ICommonMaterial members
 * map the tint, the texture and its transform onto common names.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A material without lighting: the texture (or a normal map read as colors) times the tint,
/// optionally times the vertex colors, with alpha clipping below the cutoff.
/// </summary>
[Category(new string[] { "Assets/Materials" })]
public partial class UnlitMaterial : SingleShaderMaterialProvider, ICommonMaterial, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly Sync<colorX> TintColor;

	public readonly AssetRef<ITexture2D> Texture;

	public readonly Sync<float2> TextureScale;

	public readonly Sync<float2> TextureOffset;

	/// <summary>The texture holds a normal map, shown as colors.</summary>
	public readonly Sync<bool> DecodeAsNormalMap;

	public readonly Sync<bool> UseVertexColors;

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> AlphaCutoff;

	public readonly Sync<BlendMode> BlendMode;

	public readonly Sync<Sidedness> Sidedness;

	public readonly Sync<ZWrite> ZWrite;

	public readonly Sync<ZTest> ZTest;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainTex_ST = new MaterialProperty("_MainTex_ST");

	private static MaterialProperty _Color = new MaterialProperty("_Color");

	private static MaterialProperty _Cutoff = new MaterialProperty("_Cutoff");

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	// Static, so every UnlitMaterial shares one PropertiesInitialized flag instead of keeping one
	// per instance.
	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.Unlit;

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

	colorX ICommonMaterial.Color
	{
		// The common Color is this material's TintColor.
		get => TintColor;
		set => TintColor.Value = value;
	}

	float2 ICommonMaterial.TextureScale
	{
		get => TextureScale;
		set => TextureScale.Value = value;
	}

	float2 ICommonMaterial.TextureOffset
	{
		get => TextureOffset;
		set => TextureOffset.Value = value;
	}

	// Unlit has no normal map: these read as neutral and ignore writes.
	float ICommonMaterial.NormalScale
	{
		get => 1f;
		set { }
	}

	float2 ICommonMaterial.NormalTextureScale
	{
		get => float2.One;
		set { }
	}

	float2 ICommonMaterial.NormalTextureOffset
	{
		get => float2.Zero;
		set { }
	}

	IAssetProvider<ITexture2D> ICommonMaterial.MainTexture
	{
		get => Texture.Target;
		set => Texture.Target = value;
	}

	IAssetProvider<ITexture2D> ICommonMaterial.NormalMap
	{
		// Always null, and writes are ignored, so a normal map copied into this material through
		// the interface is lost.
		get => null;
		set { }
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// Sets a white tint, unit scale, cutoff 0.5, opaque blending, front faces, automatic
		// ZWrite and a LessOrEqual depth test; render queue -1 matches its DefaultValue.
		TintColor.Value = colorX.White;
		TextureScale.Value = float2.One;
		AlphaCutoff.Value = 0.5f;
		BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
		Sidedness.Value = FenrefenEngine.Sidedness.Front;
		ZWrite.Value = FenrefenEngine.ZWrite.Auto;
		ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SetBlendModeKeywords(keywords, BlendMode);
		// The _TEXTURE keyword is driven by the Texture reference itself.
		keywords.UpdateKeyword("_TEXTURE", Texture);
		keywords.UpdateKeyword("_TEXTURE_NORMALMAP", DecodeAsNormalMap);
		keywords.UpdateKeyword("_VERTEXCOLORS", UseVertexColors);
		keywords.UpdateKeyword("_BILLBOARD_GEOMETRY", UseBillboardGeometry);
		keywords.UpdateKeyword("_STEREO_TEXTURE_TRANSFORM", StereoTextureTransform);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Culling depends on both sidedness and blend mode, so a change to either one recomputes
		// it.
		if (BlendMode.WasChanged || Sidedness.WasChanged)
		{
			// Only Sidedness's change flag is cleared here; BlendMode's flag is left as it is for
			// the UpdateBlendMode call that follows.
			Sidedness.WasChanged = false;
			writer.SetFloat(_Cull, (float)MaterialHelper.GetCulling(Sidedness.Value, BlendMode.Value));
		}
		UpdateBlendMode(ref writer, BlendMode, ZWrite, RenderQueue);
		// Passes sRGB, the default profile requirement and the asset manager's DarkCheckerTexture
		// along with the texture reference.
		writer.UpdateTexture(_MainTex, Texture, ColorProfile.sRGB, ColorProfileRequirement.Default, Engine.AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_Color, TintColor);
		writer.UpdateFloat(_Cutoff, AlphaCutoff);
		writer.UpdateZTest(_ZTest, ZTest);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		// The per-eye texture transforms are written after the main transform.
		writer.UpdateST(_LeftEye_ST, LeftEyeTextureScale, LeftEyeTextureOffset);
		writer.UpdateST(_RightEye_ST, RightEyeTextureScale, RightEyeTextureOffset);
	}
}
