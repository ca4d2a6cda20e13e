using Renderite.Shared;

namespace FenrefenEngine;

public partial class OverlayFresnelMaterial
{
	/// <summary>
	/// Textures the near and far colors are multiplied by, as in FresnelMaterial.
	/// </summary>
	public readonly AssetRef<ITexture2D> NearMaterial;

	public readonly AssetRef<ITexture2D> FarMaterial;

	private static MaterialProperty _NearTex = new MaterialProperty("_NearTex");

	private static MaterialProperty _FarTex = new MaterialProperty("_FarTex");

	private void UpdateTextures(ref MaterialUpdateWriter writer)
	{
		writer.UpdateTexture(_NearTex, NearMaterial, ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateTexture(_FarTex, FarMaterial, ColorProfile.sRGB, ColorProfileRequirement.Default);
	}
}
