namespace FenrefenEngine;

/// <summary>
/// A list of asset references; each element keeps its provider informed like an
/// <see cref="AssetRef{A}"/> does. Reads as a list of the providers.
/// </summary>
public class SyncAssetList<A> : SyncRefList<IAssetProvider<A>, AssetRef<A>> where A : class, IAsset
{
}
