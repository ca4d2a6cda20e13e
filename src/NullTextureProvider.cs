/*
 * Hands out the engine asset manager's dark checker texture as a 2D texture asset that needs no
 * loading, freeing or updating here.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using ProtoFlux.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets" })]
public class NullTextureProvider : AssetProvider<Texture2D>, IAssetProvider<ITexture2D>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public override Texture2D Asset => base.Engine.AssetManager.DarkCheckerTexture;

	// Always true, because the texture comes ready from the asset manager instead of being built
	// by this component.
	public override bool IsAssetAvailable => true;

	ITexture2D IAssetProvider<ITexture2D>.Asset => Asset;

	protected override void FreeAsset()
	{
	}

	protected override void UpdateAsset()
	{
	}
}
