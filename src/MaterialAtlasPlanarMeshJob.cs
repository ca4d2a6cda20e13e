namespace FenrefenEngine;

/// <summary>
/// Once its material is set, shows it on a quad rendered on its slot, sized to the part of the
/// material's texture the material shows (its texture scale, as for one tile of an atlas), with
/// the quad's height one unit; then the job removes itself.
/// </summary>
[Category(new string[] { "Assets/Utility" })]
public class MaterialAtlasPlanarMeshJob : Component
{
	public readonly AssetRef<Material> Material;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (Material.Target == null)
		{
			return;
		}
		QuadMesh quad = Slot.AttachComponent<QuadMesh>();
		MeshRenderer renderer = Slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = quad;
		renderer.Material.Target = Material.Target;
		if (Material.Target is ICommonMaterial material)
		{
			TextureSizeDriver size = Slot.AttachComponent<TextureSizeDriver>();
			size.Texture.Target = material.MainTexture;
			size.Ratio.Value = material.TextureScale;
			size.Target.Target = quad.Size;
		}
		Destroy();
	}
}
