namespace FenrefenEngine;

public static class AssetProviderHelper
{
	/// <summary>
	/// The slot the asset provider sits on: the nearest slot among it and its parents.
	/// </summary>
	public static Slot GetSlot(this IAssetProvider provider)
	{
		return provider.FindNearestParent<Slot>();
	}
}
