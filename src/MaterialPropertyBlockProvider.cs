/*
 * Base for providers of a MaterialPropertyBlock asset. Each update begins the writer on that
 * asset, lets the subclass write its values, and reports success.
 */
namespace FenrefenEngine;

public abstract class MaterialPropertyBlockProvider : MaterialProviderBase<MaterialPropertyBlock>
{
	protected abstract void UpdateMaterialBlock(ref MaterialUpdateWriter writer);

	protected override void Reinitialize()
	{
	}

	public bool GeneratePropertyBlockUpdate(ref MaterialUpdateWriter writer)
	{
		writer.BeginUpdate(base.Asset);
		UpdateMaterialBlock(ref writer);
		return true;
	}

	protected override void RegisterUpdate()
	{
		base.World.Render.Materials.RegisterPropertyBlockToUpdate(this);
	}
}
