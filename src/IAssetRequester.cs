/*
 * Declares the callbacks a requester gets when an asset is assigned to it and when that asset's
 * load state changes.
 */
namespace FenrefenEngine;

public interface IAssetRequester
{
	void AssignAsset(Asset asset);
	void AssetLoadStateUpdated(Asset asset);
}
