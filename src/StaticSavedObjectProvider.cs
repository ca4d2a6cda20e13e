/*
 * Serves a saved object as a static asset with a single variant. If PreGather is set, loading the
 * asset starts a background gather for every URL node in its graph.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets" })]
public class StaticSavedObjectProvider : StaticAssetProvider<SavedObject, DummyMetadata, SingleVariantDescriptor>
{
	public readonly Sync<bool> PreGather;

	public override EngineAssetClass AssetClass => EngineAssetClass.Other;

	// Creates the descriptor only when none exists; otherwise it returns null.
	protected override async ValueTask<SingleVariantDescriptor?> UpdateVariantDescriptor(DummyMetadata metadata, SingleVariantDescriptor? currentVariant)
	{
		if (currentVariant == null)
		{
			return new SingleVariantDescriptor(typeof(SavedObject));
		}
		return null;
	}

	protected override void OnAssetLoaded()
	{
		if (!PreGather.Value)
		{
			return;
		}
		foreach (DataTreeValue uRLNode in base.Asset.Graph.URLNodes)
		{
			// Gathers run unawaited on the thread pool, so this method returns at once.
			Task.Run(async () => await AssetManager.GatherAssetFile(uRLNode.Extract<Uri>()).ConfigureAwait(continueOnCapturedContext: false));
		}
	}
}
