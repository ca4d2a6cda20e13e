/*
 * Two base classes give dynamic and variant-based assets a renderer-side id. On initialization
 * each registers itself with the RenderAssetManager its subclass supplies and stores the id it
 * gets back; on Unload it unregisters. The self-referencing type parameter A lets the cast (A)this
 * pass the concrete subclass to the manager.
 */
using System;

namespace FenrefenEngine;

public abstract class DynamicRendererAsset<A> : DynamicAsset, IRendererAsset, IAsset where A : DynamicRendererAsset<A>
{
	/// <summary>
	/// Stays -1 when Manager is null, meaning no registration took place.
	/// </summary>
	public int AssetId { get; private set; } = -1;

	public RenderSystem RenderSystem => Engine.RenderSystem;

	protected DynamicRendererAsset()
	{
	}

	public override void InitializeDynamic(AssetManager manager)
	{
		base.InitializeDynamic(manager);
		InitializeRendererAsset();
	}

	private void InitializeRendererAsset()
	{
		RenderAssetManager<A> manager = Manager;
		if (manager != null)
		{
			AssetId = manager.RegisterAsset((A)this);
		}
	}

	public override void Unload()
	{
		Manager?.UnregisterAsset((A)this);
	}

	public override string ToString()
	{
		return base.ToString() + $" AssetId: {AssetId}";
	}

	protected abstract RenderAssetManager<A> Manager { get; }
}
public abstract class RendererAsset<A, V> : Asset<V>, IRendererAsset, IAsset where A : RendererAsset<A, V> where V : class, IEngineAssetVariantDescriptor<V>
{
	public int AssetId { get; private set; } = -1;

	public RenderSystem RenderSystem => Engine.RenderSystem;

	protected RendererAsset()
	{
	}

	public override void InitializeDynamic(AssetManager manager)
	{
		base.InitializeDynamic(manager);
		InitializeRendererAsset();
	}

	public override void InitializeStatic(Uri assetUrl, AssetVariantManager variantManager)
	{
		base.InitializeStatic(assetUrl, variantManager);
		InitializeRendererAsset();
	}

	private void InitializeRendererAsset()
	{
		RenderAssetManager<A> manager = Manager;
		if (manager != null)
		{
			AssetId = manager.RegisterAsset((A)this);
		}
	}

	public override void Unload()
	{
		Manager?.UnregisterAsset((A)this);
		// Resets to -1 so ToString and other readers see that the asset is no longer registered.
		AssetId = -1;
	}

	public override string ToString()
	{
		return base.ToString() + $" AssetId: {AssetId}";
	}

	protected abstract RenderAssetManager<A> Manager { get; }
}
