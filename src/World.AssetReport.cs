/*
 * Builds a plain-text report of the static assets a world uses. GenerateStaticAssetReport chains
 * the two public steps. GatherStaticAssetInfos walks the world's component tree for asset
 * providers and video textures, and looks up each URL in the local asset database to find a cached
 * file and its size. GenerateAssetReport turns the resulting list into overall totals, per-type
 * summaries and one line per asset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.Store;

namespace FenrefenEngine;

public static class WorldAssetReport
{
    /// <summary>
    /// One row of the report; Size is 0 and LocalFile may be null when no cached file was found for
    /// the URL.
    /// </summary>
    public struct AssetInfo
    {
        public Uri URL;
        public long Size;
        public string LocalFile;
        public Type Type;
        public bool IsAvailable;
        public int ReferenceCount;
    }

    public static async Task<string> GenerateStaticAssetReport(World w)
    {
        var assets = await GatherStaticAssetInfos(w).ConfigureAwait(false);
        return GenerateAssetReport(assets);
    }

    public static string GenerateAssetReport(List<AssetInfo> assets)
    {
        var builder = new StringBuilder();
        builder.AppendLine(
            $"Total Assets: {assets.Count}, Total Size: {UnitFormatting.FormatBytes(assets.Sum(a => a.Size), 2)}, Available Assets: {assets.Count(a => a.IsAvailable)}, Available Size: {UnitFormatting.FormatBytes(assets.Where(a => a.IsAvailable).Sum(a => a.Size), 2)}");

        builder.AppendLine();
        builder.AppendLine();

        // Sorts the caller's list in place, largest first; GroupBy keeps that order, so each
        // type's rows run largest first and types appear in order of their biggest asset.
        assets.Sort((a, b) => b.Size.CompareTo(a.Size));

        foreach (var group in assets.GroupBy(a => a.Type))
        {
            var size = group.Sum(a => a.Size);
            builder.AppendLine($"AssetType: {group.Key}\tAssets: {group.Count()}\tSize: {UnitFormatting.FormatBytes(size, 2)}\t" +
                               $"Available: {group.Count(a => a.IsAvailable)}, " +
                               $"AvailableSize: {UnitFormatting.FormatBytes(group.Where(a => a.IsAvailable).Sum(a => a.Size), 2)}");
            builder.AppendLine();

            foreach (var asset in group)
            {
                builder.AppendLine($"{UnitFormatting.FormatBytes(asset.Size, 2)}\t{asset.URL}\t{asset.LocalFile}\t" +
                                   $"ReferenceCount: {asset.ReferenceCount}, IsAvailable: {asset.IsAvailable}");
            }

            builder.AppendLine();
            builder.AppendLine();
        }

        return builder.ToString();
    }

    public static Task<List<AssetInfo>> GatherStaticAssetInfos(World w)
    {
        return w.Coroutines.StartTask(async () =>
        {
            // Component searches run after awaiting ToWorld; the database and file lookups below
            // run after switching with ToBackground.
            await default(ToWorld);

            var providers = w.RootSlot.GetComponentsInChildren<IStaticAssetProvider>();
            var videoTextures = w.RootSlot.GetComponentsInChildren<VideoTextureProvider>();

            await default(ToBackground);

            var parsed = new List<AssetInfo>();

            // Adds nothing when the URL is null. Each call is awaited before the next starts, so
            // the shared list is never appended to concurrently.
            async Task CollectAssetInfo<T>(T provider, Func<T, Uri> retrieveURL, Func<T, bool> isAvailable, Func<T, int> referenceCount) where T : class, IWorldElement
            {
                var url = retrieveURL(provider);
                if (url == null) return;

                long size = 0;
                var type = provider.GetType();

                var record = await w.Engine.LocalDB.TryFetchAssetRecordAsync(url);
                string? fileName = record?.path;
                // Size stays 0 when there is no record, the path is blank, or the file no longer
                // exists on disk.
                if (!String.IsNullOrWhiteSpace(fileName))
                {
                    var fi = new FileInfo(fileName);
                    if (fi.Exists)
                    {
                        size = fi.Length;
                    }
                }

                parsed.Add(new AssetInfo
                {
#pragma warning disable CS0612 // Type or member is obsolete
                    LocalFile = fileName, URL = url, Size = size, Type = type, IsAvailable = isAvailable(provider), ReferenceCount = referenceCount(provider)
#pragma warning restore CS0612 // Type or member is obsolete
                });
            }

            foreach (var provider in providers)
                await CollectAssetInfo(provider, p => p.URL, p => p.IsAvailable, p => p.AssetReferenceCount);

            foreach (var video in videoTextures)
                await CollectAssetInfo(video, p => p.URL.Value, p => p.IsAssetAvailable, p => p.AssetReferenceCount);

            // Default struct equality compares every field, so only entries identical in URL,
            // file, size, type, availability and count collapse into one.
            parsed = parsed.Distinct().ToList();

            return parsed;
        });
    }
}
