/*
 * Renderer material asset. On unload it sends the renderer an unload message for its asset id when
 * a material manager exists, then runs base cleanup.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class Material : SharedMaterialBase<Material>
{
    protected override RenderAssetManager<Material>? Manager => RenderSystem.Materials?.Materials;

    public override void Unload()
    {
        if (Manager is not null)
        {
            RenderSystem.SendAssetUpdate(new UnloadMaterial()
            {
                assetId = AssetId,
            });
        }
        base.Unload();
    }
}
