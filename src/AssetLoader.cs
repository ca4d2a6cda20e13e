/*
 * A component whose only synced field beyond the base ones is an asset reference, plus extension
 * methods that attach it to the provider's own slot and point it at that provider.
 */
using System;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Utility" })]
public class AssetLoader<A> : Component where A : class, IAsset
{
	public AssetRef<A> Asset;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Asset = new AssetRef<A>();
	}

	// Index order fixes the synced member layout: three base members first, then Asset at index 3.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Asset, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static AssetLoader<A> __New()
	{
		return new AssetLoader<A>();
	}
}
public static class AssetLoaderExtensions
{
	public static AssetLoader<A> ForceLoad<A>(this IAssetProvider<A> provider) where A : class, IAsset
	{
		AssetLoader<A> assetLoader = AssetProviderHelper.GetSlot(provider).AttachComponent<AssetLoader<A>>();
		assetLoader.Asset.Target = provider;
		return assetLoader;
	}

	/// <summary>
	/// Texture-provider overload that produces an AssetLoader&lt;ITexture2D&gt; without naming the
	/// type argument.
	/// </summary>
	public static AssetLoader<ITexture2D> ForceLoad(this ITexture2DProvider provider)
	{
		AssetLoader<ITexture2D> assetLoader = AssetProviderHelper.GetSlot(provider).AttachComponent<AssetLoader<ITexture2D>>();
		assetLoader.Asset.Target = provider;
		return assetLoader;
	}
}
