using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Shows a 180 video or image on the front half of a sphere around its slot, optionally with a
/// stereo layout (one part of the texture per eye).
/// </summary>
[Category(new string[] { "Assets/Materials/Unlit" })]
public class Sphere180ProjectionMaterial : SingleShaderMaterialProvider
{
	public readonly AssetRef<ITexture2D> Texture;

	public readonly Sync<StereoLayout> StereoLayout;

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _StereoLayout = new MaterialProperty("_StereoLayout");

	private static MaterialProperty _FOV = new MaterialProperty("_FOV");

	private static bool _propertyInitializationState;

	protected override Uri ShaderURL => OfficialAssets.Shaders.Projection360;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	/// <summary>
	/// Puts the material on a sphere mesh rendered on its slot, and gives it back.
	/// </summary>
	public Sphere180ProjectionMaterial GetProjectionMaterial()
	{
		MeshRenderer renderer = Slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = Slot.AttachComponent<SphereMesh>();
		renderer.Material.Target = this;
		return this;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateTexture(_MainTex, Texture);
		writer.SetFloat4(_FOV, new float4(180f, 180f, 0f, 0f));
		if (StereoLayout.WasChanged)
		{
			StereoLayout.WasChanged = false;
			writer.SetFloat(_StereoLayout, (float)StereoLayout.Value);
		}
	}
}
