using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Shows a 360 image (an equirectangular texture over the field of view, or a cubemap) on a mesh,
/// sampled along the view direction (a window into the panorama) or the surface normal (the image
/// wrapped onto the mesh, as on a reflection probe's preview sphere).
/// </summary>
[Category(new string[] { "Assets/Materials/Unlit" })]
public partial class Projection360Material : SingleShaderMaterialProvider
{
	public enum Mode
	{
		View,
		Normal
	}

	public readonly AssetRef<ITexture2D> Texture;

	/// <summary>Takes the place of the texture when set.</summary>
	public readonly AssetRef<Cubemap> Cubemap;

	/// <summary>Degrees the texture spans across and up, e.g. 180 by 180 for a half panorama.</summary>
	public readonly Sync<float2> FieldOfView;

	public readonly Sync<Mode> Projection;

	public readonly Sync<Sidedness> Sidedness;

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _MainCube = new MaterialProperty("_MainCube");

	private static MaterialProperty _FOV = new MaterialProperty("_FOV");

	private static MaterialProperty _Cull = new MaterialProperty("_Cull");

	private static bool _propertyInitializationState;

	private bool? _normalProjection;

	protected override Uri ShaderURL => OfficialAssets.Shaders.Projection360;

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

	protected override void OnAwake()
	{
		base.OnAwake();
		FieldOfView.Value = new float2(360f, 180f);
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword("CUBEMAP", Cubemap);
		keywords.UpdateKeyword("NORMAL", Projection.Value == Mode.Normal, ref _normalProjection);
		keywords.UpdateKeyword("_STEREO_TEXTURE_TRANSFORM", StereoTextureTransform);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		if (Sidedness.WasChanged)
		{
			Sidedness.WasChanged = false;
			writer.SetFloat(_Cull, (float)Sidedness.Value.GetCulling(transparent: false));
		}
		writer.UpdateTexture(_MainTex, Texture);
		writer.UpdateCubemap(_MainCube, Cubemap);
		writer.UpdateFloat2(_FOV, FieldOfView);
		writer.UpdateST(_LeftEye_ST, LeftEyeTextureScale, LeftEyeTextureOffset);
		writer.UpdateST(_RightEye_ST, RightEyeTextureScale, RightEyeTextureOffset);
	}
}
