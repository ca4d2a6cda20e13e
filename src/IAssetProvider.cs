/*
 * Declares the texture variant settings, a covariant asset provider, and an asset reference that
 * can be notified when its asset updates.
 */
using Awwdio;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using Renderite.Shared;
using SkyFrost.Base;
using System.Collections.Concurrent;

namespace FenrefenEngine;

public interface IEngineTextureVariantDescriptor : IEngineAssetVariantDescriptor, IAssetVariantDescriptor
{
	/// <summary>
	/// Covers mipmap count and switch, compression and its quality, filtering, anisotropy, mip bias
	/// and color profile.
	/// </summary>
	int MipMapCount { get; }
	TextureCompression TextureCompression { get; }
	int CompressionQuality { get; }
	bool MipMaps { get; }
	TextureFilterMode FilterMode { get; }
	int AnisotropicLevel { get; }
	float MipMapBias { get; }
	ColorProfile Profile { get; }
}

/// <summary>
/// The out modifier makes the provider covariant, so a provider of a derived asset type can stand
/// in where a provider of its base asset type is expected.
/// </summary>
public interface IAssetProvider<out A> : IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where A : IAsset
{
	A Asset { get; }
}

public interface IAssetRef : ISyncRef, ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	void AssetUpdated();

	bool ListenToAssetUpdates { get; set; }
}
