namespace FenrefenEngine;

public static class AssetProviderExtensions
{
	/// <summary>
	/// The provider's reference as an asset reference of type A holds it (to set AssetRef.Value).
	/// </summary>
	public static RefID GetReference<A>(this IAssetProvider<A> provider) where A : class, IAsset
	{
		return provider.ReferenceID;
	}
}
