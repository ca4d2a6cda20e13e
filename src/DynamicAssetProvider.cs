namespace FenrefenEngine;

/// <summary>
/// Provides an asset it makes itself in the world: the asset is created when first wanted
/// (<see cref="AssetCreated(A)"/>), brought up to date from the provider's members in each changes
/// stage (<see cref="UpdateAsset(A)"/>), and cleared and unloaded when no longer wanted. Subclasses
/// tell the listening references themselves once the asset took their data.
/// </summary>
public abstract class DynamicAssetProvider<A> : AssetProvider<A> where A : Asset, new()
{
	public readonly Sync<bool> HighPriorityIntegration;

	private A asset;

	public override A Asset => asset;

	public override bool IsAssetAvailable => asset != null;

	protected abstract void AssetCreated(A asset);

	protected abstract void UpdateAsset(A asset);

	protected abstract void ClearAsset();

	protected override void UpdateAsset()
	{
		if (asset == null)
		{
			asset = new A();
			asset.Owner = this;
			asset.InitializeDynamic(Engine.AssetManager);
			AssetCreated(asset);
		}
		asset.HighPriorityIntegration = HighPriorityIntegration.Value;
		UpdateAsset(asset);
	}

	protected override void FreeAsset()
	{
		if (asset == null)
		{
			return;
		}
		ClearAsset();
		A removed = asset;
		asset = null;
		removed.Unload();
		AssetRemoved();
	}
}
