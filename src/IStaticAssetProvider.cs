/*
 * Asset provider with a settable URL, the asset itself, an availability flag and its engine asset
 * class.
 */
using System;

namespace FenrefenEngine;

public interface IStaticAssetProvider : IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Uri URL { get; set; }

	Asset Asset { get; }

	bool IsAvailable { get; }

	EngineAssetClass AssetClass { get; }
}
