using System;

namespace FenrefenEngine;

/// <summary>
/// An asset a provider hands out: a texture, mesh, material, sound and the like.
/// </summary>
public interface IAsset
{
	Uri AssetURL { get; }

	AssetLoadState LoadState { get; }
}
