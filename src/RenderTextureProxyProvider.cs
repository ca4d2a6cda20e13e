/*
 * Exposes another render texture provider's texture as its own 2D texture asset, reading it
 * through SourceProvider on every access. Each common update compares the current texture and its
 * version with the last pair seen, and raises a removed or created notice when either differs.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using ProtoFlux.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class RenderTextureProxyProvider : AssetProvider<RenderTexture>, ITexture2DProvider, IAssetProvider<ITexture2D>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ITextureProvider, IAssetProvider<ITexture>
{
	private RenderTextureProvider _provider;
	private RenderTexture _lastAsset;
	private int _lastAssetVersion;

	public RenderTextureProvider SourceProvider
	{
		get
		{
			// A destroyed source counts as none, so Asset becomes null and availability false.
			if (_provider == null || _provider.IsDestroyed)
			{
				return null;
			}
			return _provider;
		}
		set
		{
			_provider = value;
		}
	}

	public override RenderTexture Asset => SourceProvider?.Asset;

	public override bool IsAssetAvailable => SourceProvider?.IsAssetAvailable ?? false;

	ITexture2D IAssetProvider<ITexture2D>.Asset => Asset;

	ITexture IAssetProvider<ITexture>.Asset => Asset;

	protected override void FreeAsset()
	{
	}

	protected override void UpdateAsset()
	{
	}

	protected override void OnCommonUpdate()
	{
		RenderTexture asset = Asset;
		// Both object identity and version are checked, so a source that bumps its texture's
		// version fires AssetCreated again. A null texture counts as version 0.
		if (asset != (object)_lastAsset || _lastAssetVersion != (asset?.Version ?? 0))
		{
			_lastAsset = asset;
			_lastAssetVersion = asset?.Version ?? 0;
			if (asset == null)
			{
				AssetRemoved();
			}
			else
			{
				AssetCreated();
			}
		}
	}
}
