using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Shows one of the local desktop's displays as a texture, captured by the renderer. The desktop
/// is a privileged resource: outside userspace the texture is made only while the token assigned
/// to the provider is granted, and revoking the token frees it.
/// </summary>
[Category(new string[] { "Assets" })]
public class DesktopTextureProvider : AssetProvider<DesktopTexture>, ITexture2DProvider
{
	public readonly Sync<int> DisplayIndex;

	private PriviledgedResourceToken _token;

	private DesktopTexture _desktop;

	private bool _ready;

	public override DesktopTexture Asset => _desktop;

	public override bool IsAssetAvailable => _ready;

	ITexture2D IAssetProvider<ITexture2D>.Asset => Asset;

	ITexture IAssetProvider<ITexture>.Asset => Asset;

	/// <summary>
	/// Gives the provider the right to capture the desktop; only one token can be assigned.
	/// </summary>
	public void AssignToken(PriviledgedResourceToken token)
	{
		ArgumentNullException.ThrowIfNull(token);
		if (_token != null)
		{
			throw new InvalidOperationException("Token has already been assigned");
		}
		_token = token;
		token.OnRevoked += () => RunSynchronously(MarkChangeDirty);
		MarkChangeDirty();
	}

	protected override void UpdateAsset()
	{
		if (!PriviledgedResourceToken.CanUsePriviledgedResource(World, _token) || (Engine.Config?.DisableDesktop ?? false))
		{
			FreeAsset();
			return;
		}
		if (_desktop == null)
		{
			_desktop = new DesktopTexture();
			_desktop.InitializeDynamic(AssetManager);
		}
		DesktopTexture desktop = _desktop;
		desktop.Update(DisplayIndex.Value, () => RunSynchronously(delegate
		{
			if (desktop != _desktop)
			{
				return;
			}
			bool created = !_ready;
			_ready = true;
			if (created)
			{
				AssetCreated();
			}
			else
			{
				AssetUpdated();
			}
		}));
	}

	protected override void FreeAsset()
	{
		if (_desktop == null)
		{
			return;
		}
		DesktopTexture desktop = _desktop;
		_desktop = null;
		_ready = false;
		desktop.Unload();
		AssetRemoved();
	}

	protected override void OnDispose()
	{
		_token?.Dispose();
		base.OnDispose();
	}
}
