/*
 * Exposes an asset provider through a component: the AssetReference field holds the provider, and
 * both reference-source interfaces return its current target, typed or untyped.
 */
using System;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Proxies" })]
public class AssetProxy<A> : Component, IReferenceSource<IAssetProvider<A>>, IReferenceSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where A : class, IAsset
{
	public AssetRef<A> AssetReference;

	IAssetProvider<A> IReferenceSource<IAssetProvider<A>>.Reference => AssetReference.Target;

	IWorldElement IReferenceSource.UntypedReference => AssetReference.Target;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		AssetReference = new AssetRef<A>();
	}

	// Index order is fixed: the three inherited members come first, then AssetReference at 3; any
	// other index throws ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => AssetReference, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static AssetProxy<A> __New()
	{
		return new AssetProxy<A>();
	}
}
