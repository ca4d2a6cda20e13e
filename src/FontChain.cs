/*
 * Publishes one FontSet built from MainFont plus its fallbacks. UpdateAsset wraps the main font
 * and every fallback whose data is loaded into a single FontAssetSet, keeping the fallbacks in
 * list order. Asset update listening is switched on for MainFont in OnAwake and for each fallback
 * as it is added.
 */
using Elements.Assets;
using Elements.Core;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Rendering/Text")]
public class FontChain : DynamicAssetProvider<FontSet>
{
    public readonly AssetRef<Font> MainFont;

    public readonly SyncAssetList<Font> FallbackFonts;

    protected override void OnAwake()
    {
        base.OnAwake();
        MainFont.ListenToAssetUpdates = true;
        FallbackFonts.ElementsAdded += FallbackFonts_ElementsAdded;
    }

    private void FallbackFonts_ElementsAdded(SyncElementList<AssetRef<Font>> list, int startIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            list.GetElement(startIndex + i).ListenToAssetUpdates = true;
        }
    }

    protected override void AssetCreated(FontSet asset)
    {
    }

    protected override void UpdateAsset(FontSet asset)
    {
        List<FontAssetSet> fontSets = new List<FontAssetSet>();
        // With no loaded main font there is no set at all: the sets become null and AssetUpdated
        // is not called on this path.
        if (MainFont.Asset?.Data == null)
        {
            asset.UpdateSets(null);
            return;
        }
        FontAssetSet fontAssetSet = new FontAssetSet(MainFont.Target);
        foreach (IAssetProvider<Font> item in FallbackFonts)
        {
            if (item?.Asset?.Data != null)
            {
                fontAssetSet.Add(item);
            }
        }
        fontSets.Add(fontAssetSet);
        asset.UpdateSets(fontSets);
        AssetUpdated();
    }

    protected override void ClearAsset()
    {
    }
}
