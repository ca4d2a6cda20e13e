using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A component that makes an asset for the asset references pointing at it. It keeps the asset
/// only while something references it, and tells the references that listen when the asset was
/// created, updated or removed.
/// </summary>
public interface IAssetProvider : IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IAsset GenericAsset { get; }

	bool IsAssetAvailable { get; }

	int AssetReferenceCount { get; }

	IEnumerable<IAssetRef> References { get; }

	void ReferenceSet(IAssetRef reference);

	void ReferenceFreed(IAssetRef reference);

	void RegisterUpdateListener(IAssetRef reference);

	void UnregisterUpdateListener(IAssetRef reference);

	void SendAssetCreated();

	void SendAssetUpdated();

	void SendAssetRemoved();
}
