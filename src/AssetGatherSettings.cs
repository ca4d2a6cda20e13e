/*
 * Holds two networking limits, the number of concurrent asset transfers and the number of
 * concurrent downloads, with defaults of 4 and 100. Awakening resets both to these defaults. When
 * the loaded data reports type version 0, a callback runs after loading and raises any download
 * limit below 100 to 100.
 */
using System;
using Elements.Core;

#nullable enable
namespace FenrefenEngine;

[AutoRegisterSetting]
[SettingCategory("Networking")]
[Category("Hidden")]
public class AssetGatherSettings : SettingComponent<AssetGatherSettings>
{
    public const int DEFAULT_CONCURRENT_TRANSFERS = 4;

    [SettingProperty(null, null, null, false, 0L, null, null, false)]
    public readonly Sync<int> MaxConcurrentAssetTransfers;

    [SettingProperty(null, null, null, false, 0L, null, null, false)]
    public readonly Sync<int> MaxConcurrentDownloads;

    public override int Version => 1;

    protected override void OnAwake()
    {
        base.OnAwake();
        ResetToDefault();
    }

    public override void ResetToDefault()
    {
        MaxConcurrentAssetTransfers.Value = DEFAULT_CONCURRENT_TRANSFERS;
        MaxConcurrentDownloads.Value = 100;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // A stored type version of 0 is below the current Version of 1. The check runs inside
        // OnLoaded so it sees the loaded value: a saved 20 becomes 100, while a saved 150 is kept.
        if (control.GetTypeVersion<AssetGatherSettings>() == 0)
        {
            control.OnLoaded(this, delegate
            {
                if (MaxConcurrentDownloads.Value < 100)
                {
                    MaxConcurrentDownloads.Value = 100;
                }
            });
        }
    }
}
