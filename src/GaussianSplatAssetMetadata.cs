/*
 * Exposes facts about a referenced Gaussian splat asset as outputs: splat count, memory use in raw
 * bytes and as formatted text, and the loaded variant. OnChanges recomputes them whenever the
 * asset updates.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Utility" })]
public class GaussianSplatAssetMetadata: Component
{
	public readonly AssetRef<GaussianSplat> Splat;

	public readonly RawOutput<int> SplatCount;

	public readonly RawOutput<long> MemoryBytes;

	public readonly RawOutput<string> FormattedMemoryBytes;

	public readonly RawOutput<string> ActualLoadedVariant;

	protected override void OnAwake()
	{
		base.OnAwake();
		Splat.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		SplatCount.Value = (Splat.Asset?.SplatCount ?? (-1));
		MemoryBytes.Value = (Splat?.Asset?.MemoryUsage).GetValueOrDefault();
		FormattedMemoryBytes.Value = UnitFormatting.FormatBytes(MemoryBytes.Value, 2);
		ActualLoadedVariant.Value = Splat?.Asset?.ActualLoadedVariant;
		// While the asset is only partially loaded, the component marks itself changed again so
		// these outputs keep refreshing until loading finishes.
		if (Splat.Asset?.LoadState == AssetLoadState.PartiallyLoaded)
		{
			base.MarkChangeDirty();
		}
	}
}
