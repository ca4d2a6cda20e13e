/*
 * Holds a synced reference to an asset provider and keeps that provider told which references
 * point at it. The provider last registered with is remembered in _lastProvider. When the target
 * changes, or the reference is destroyed or disposed, the old provider is released first.
 * RunObjectAvailable registers with the new target.
 */
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

public sealed class AssetRef<A> : SyncRef<IAssetProvider<A>>, IAssetRef, ISyncRef, ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable where A : class, IAsset
{
	/// <summary>
	/// Provider that currently holds this reference's registration; null when none is registered.
	/// </summary>
	private IAssetProvider<A> _lastProvider;

	private bool _listenToAssetUpdates;

	public bool ListenToAssetUpdates
	{
		get
		{
			return _listenToAssetUpdates;
		}
		// Applies at once to the registered provider, keeping its listener state in step with this
		// flag, which FreeTargetAsset relies on when deciding whether to unregister.
		set
		{
			_listenToAssetUpdates = value;
			if (value)
			{
				_lastProvider?.RegisterUpdateListener(this);
			}
			else
			{
				_lastProvider?.UnregisterUpdateListener(this);
			}
		}
	}

	public override IAssetProvider<A> Target
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get
		{
			return base.Target;
		}
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		set
		{
			base.Target = value;
		}
	}

	public A Asset
	{
		get
		{
			if (Target == null)
			{
				return null;
			}
			return Target.Asset;
		}
	}

	public bool IsAssetAvailable
	{
		get
		{
			if (Target == null)
			{
				return false;
			}
			return Target.IsAssetAvailable;
		}
	}

	/// <summary>
	/// Reports a change on this reference, passing no specific element, so anything watching it
	/// sees the provider's new data.
	/// </summary>
	public void AssetUpdated()
	{
		SyncElementChanged(null);
	}

	public static implicit operator A(AssetRef<A> reference)
	{
		return reference.Asset;
	}

	internal override void PrepareDestroy()
	{
		FreeTargetAsset();
		base.PrepareDestroy();
	}

	protected override void RunReferenceChanged()
	{
		FreeTargetAsset();
		base.RunReferenceChanged();
	}

	protected override void RunObjectAvailable()
	{
		RegisterTargetAsset();
		base.RunObjectAvailable();
	}

	public override void Dispose()
	{
		FreeTargetAsset();
		base.Dispose();
	}

	private void RegisterTargetAsset()
	{
		// Releasing first means registering the same provider again does not leave a second
		// registration behind.
		FreeTargetAsset();
		if (Target != null)
		{
			Target.ReferenceSet(this);
			if (ListenToAssetUpdates)
			{
				Target.RegisterUpdateListener(this);
			}
			_lastProvider = Target;
		}
	}

	private void FreeTargetAsset()
	{
		if (_lastProvider != null)
		{
			_lastProvider.ReferenceFreed(this);
			if (ListenToAssetUpdates)
			{
				_lastProvider.UnregisterUpdateListener(this);
			}
			_lastProvider = null;
		}
	}
}
