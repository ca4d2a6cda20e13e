using System;

namespace FenrefenEngine;

/// <summary>
/// An asset a provider hands out: a texture, mesh, material, sound and the like.
/// </summary>
public interface IAsset
{
	Uri AssetURL { get; }

	AssetLoadState LoadState { get; }

	/// <summary>How far its download has come (0..1), null when it isn't downloading.</summary>
	float? DownloadProgress { get; }
}
