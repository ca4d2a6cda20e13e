/*
 * Renderer material property block asset. On unload it sends an unload message for its asset id
 * when the property block manager exists, then runs base cleanup.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class MaterialPropertyBlock : SharedMaterialBase<MaterialPropertyBlock>
{
    protected override RenderAssetManager<MaterialPropertyBlock>? Manager => RenderSystem.Materials?.PropertyBlocks;

    public override void Unload()
    {
        if (Manager is not null)
        {
            RenderSystem.SendAssetUpdate(new UnloadMaterialPropertyBlock()
            {
                assetId = AssetId,
            });
        }
        base.Unload();
    }
}
