/*
 * Merges several FontSet providers into one FontSet by flattening the FontAssetSets of each
 * provider, in list order, so entries from earlier providers come first.
 */
using Elements.Assets;
using Elements.Core;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Rendering/Text")]
public class FontCollection : DynamicAssetProvider<FontSet>
{
    public readonly SyncAssetList<FontSet> FontSets;

    protected override void OnAwake()
    {
        base.OnAwake();
        FontSets.ElementsAdded += FontSets_ElementsAdded;
    }

    private void FontSets_ElementsAdded(SyncElementList<AssetRef<FontSet>> list, int startIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Switches on asset update listening for each newly added reference, from startIndex
            // through startIndex + count - 1.
            list[startIndex + i].ListenToAssetUpdates = true;
        }
    }

    protected override void AssetCreated(FontSet asset)
    {
    }

    protected override void ClearAsset()
    {
    }

    protected override void UpdateAsset(FontSet asset)
    {
        List<FontAssetSet> fontSets = new List<FontAssetSet>();
        foreach (IAssetProvider<FontSet> fontSet in FontSets)
        {
            // Providers that have no asset yet, or whose asset has no sets, add nothing.
            IReadOnlyList<FontAssetSet> sets = fontSet.Asset?.Sets;
            if (sets == null)
            {
                continue;
            }
            foreach (FontAssetSet item in sets)
            {
                fontSets.Add(item);
            }
        }
        // With nothing collected, the sets become null rather than an empty list; AssetUpdated is
        // still called in both cases.
        if (fontSets.Count == 0)
        {
            asset.UpdateSets(null);
        }
        else
        {
            asset.UpdateSets(fontSets);
        }
        AssetUpdated();
    }
}
