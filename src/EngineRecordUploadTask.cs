/*
 * Prepares a cloud record and the local files behind it for upload. PrepareRecord runs three steps
 * in order. PrepareManifest loads the saved graph and builds the URL manifest. CollectAssets
 * resolves each manifest URL to a local file or a server-known asset. UpdateMainAsset rewrites
 * graph URLs to app database URLs and re-exports the graph as the new main asset. Shared
 * dictionaries carry data between the stages: _localAssets is read by UpdateMainAsset and
 * PrepareFilesForUpload, which fills _localFilesByHash for ReadFile, and _metadataUploadTasks
 * holds queued metadata and variant uploads that UploadStarted releases.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FenrefenEngine.Store;
using FenrefenEngine;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;
using Elements.Assets;
using System.Threading;
using System.Collections.Immutable;
using Newtonsoft.Json;
using Elements.Core;

namespace FenrefenEngine
{
    public class EngineRecordUploadTask : RecordUploadTaskBase<Record>
    {
        public SkyFrostInterface Cloud => Engine.Cloud;
        public Engine Engine { get; private set; }
        public LocalDB DB => Engine.LocalDB;


        /// <summary>
        /// Maps a lowercased cloud signature to a local file path; filled only by
        /// PrepareFilesForUpload, so ReadFile must be called after it and with a lowercase
        /// signature, or the indexer throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, string> _localFilesByHash = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the migrated URI; a null value marks an asset that is missing or zero-length,
        /// which UpdateMainAsset turns into a cleared graph node. TryAdd keeps the first entry for
        /// a key.
        /// </summary>
        private Dictionary<Uri, AssetUploadData> _localAssets = new Dictionary<Uri, AssetUploadData>();
        /// <summary>
        /// Keyed by cloud signature; a list is created only the first time a signature is seen in
        /// CollectAssets, so later manifest entries with the same signature queue no duplicate
        /// uploads.
        /// </summary>
        private Dictionary<string, List<Func<Task>>> _metadataUploadTasks = new();

        /// <summary>
        /// Either supplied through the constructor or loaded by LoadGraph; stays null for record
        /// types other than world and object.
        /// </summary>
        private SavedGraph _graph;

        public EngineRecordUploadTask(Engine engine, Record record, SavedGraph loadedGraph = null)
        : base(engine.Cloud, record, true)
        {
            Engine = engine;
            _graph = loadedGraph;
        }

        /// <summary>
        /// Each stage reads what the previous one produced, so the order cannot change; the first
        /// stage returning false ends preparation with false.
        /// </summary>
        protected override async Task<bool> PrepareRecord(CancellationToken cancelationToken)
        {
            if (!await PrepareManifest(cancelationToken))
                return false;
            if (!await CollectAssets(cancelationToken))
                return false;
            if (!await UpdateMainAsset(cancelationToken))
                return false;

            // Clean up any empty strings left in the manifest, they have no value
            Record.Manifest.RemoveAll(r => string.IsNullOrEmpty(r));

            return true;
        }

        /// <summary>
        /// Opens the local file registered for this signature; the stream is cast to AssetData and
        /// handed back synchronously.
        /// </summary>
        protected override ValueTask<AssetData> ReadFile(string signature)
        {
            return new ValueTask<AssetData>((AssetData)File.OpenRead(_localFilesByHash[signature]));
        }

        /// <summary>
        /// Runs once the main upload for a signature starts, passing each queued metadata or
        /// variant delegate to the record manager; an unknown signature schedules nothing.
        /// </summary>
        protected override ValueTask UploadStarted(string signature)
        {
            if (_metadataUploadTasks.TryGetValue(signature, out var tasks))
            {
                foreach (var task in tasks)
                {
                    Engine.RecordManager.ScheduleVariantUpload(task);
                }
            }

            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// Returns false only after calling Fail, so callers can stop without reporting again.
        /// </summary>
        private async Task<bool> LoadGraph(CancellationToken cancellationToken)
        {
            // Nothing to load if we already have the graph
            if (_graph != null) return true;

            // Currently we need to special case the main asset for worlds and items
            // other assets don't need to be migrated since we don't support saving them individually at this point
            if (Record.RecordType == "world" || Record.RecordType == "object")
            {
                // Try and find the local file for the main asset record
                try
                {
                    // A null or malformed AssetURI throws here and is reported by the catch below.
                    Uri graphUrl = new Uri(Record.AssetURI);
                    // Get the asset file
                    var file = await Engine.AssetManager.GatherAssetFile(graphUrl).ConfigureAwait(false);

                    // Cancellation is checked only after gathering the file, so the gather itself
                    // is not interrupted.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        Fail("Record upload task cancelled");
                        return false;
                    }

                    if (!File.Exists(file))
                    {
                        Fail("Could not locate main asset: " + Record.AssetURI);
                        return false;
                    }

                    var graphData = DataTreeConverter.Load(file, graphUrl);

                    _graph = new SavedGraph(graphData);
                }
                catch (Exception e)
                {
                    Fail($"Exception loading the object graph from asset {Record.AssetURI}:\n{e}");
                    return false;
                }
            }
            // Record types other than world and object succeed with no graph, leaving
            // BuildManifest to reuse the existing manifest.
            return true;
        }

        /// <summary>
        /// Applies the platform legacy migration first; if the result is still a legacy database
        /// URI, its signature is extracted without legacy hex and a fresh URL is generated from it.
        /// </summary>
        private Uri MigrateUri(Uri uri)
        {
            uri = MigrationHelper.MigrateLegacyURL(uri, Cloud.Platform);
            
            // If the uri is of legacy format, re-generate the URI
            if(Cloud.Assets.IsLegacyDB(uri))
            {
                var sig = Cloud.Assets.DBSignature(uri, allowLegacyHex: false);
                uri = Cloud.Assets.GenerateURL(sig);
            }

            return uri;
        }

        private void BuildManifest()
        {
            if (_graph != null)
            {
                // Replaces any existing manifest. Each graph URL is migrated, database-scheme URIs
                // that are not valid are dropped, valid ones are normalized with
                // FilterDatabaseURL, other schemes are kept as they are, and exact duplicates are
                // removed.
                Record.Manifest = new List<string>(_graph
                    .URLNodes
                    .Select(node => node.Extract<Uri>())
                    .Select(u => MigrateUri(u))
                    .Where(u => u.Scheme != Cloud.Assets.DBScheme || Cloud.Assets.IsValidDBUri(u))
                    .Select(u => Cloud.Assets.IsValidDBUri(u) ? Cloud.Assets.FilterDatabaseURL(u).ToString() : u.ToString())
                    .Distinct());
            }
            else if(Record.Manifest == null)
            {
                Record.Manifest = new();
            }

            // Added even when null or empty; CollectAssets skips such entries because they are not
            // well-formed, and PrepareRecord removes them at the end.
            Record.Manifest.Add(Record.ThumbnailURI);

            // Remove duplicates
            var set = Pool.BorrowHashSet<string>();
            // Walking backwards lets RemoveAt delete without shifting unvisited items, and the
            // last occurrence survives: [a, b, a] becomes [b, a].
            for (int i = Record.Manifest.Count - 1; i >= 0; i--)
            {
                if (!set.Add(Record.Manifest[i]))
                {
                    Record.Manifest.RemoveAt(i);
                }
            }
            Pool.Return(ref set);

            // Asset URI can't be in the manifest
            if (!string.IsNullOrEmpty(Record.AssetURI))
            {
                // After deduplication at most one copy exists, so removing the first match is
                // enough.
                Record.Manifest.Remove(Record.AssetURI);
            }
        }

        private async Task<bool> CollectAssets(CancellationToken cancelationToken)
        {
            Record.AssetManifest = new List<DBAsset>();
            StageDescription = "Collecting all assets";

            // Entries are rewritten in place by index, so the manifest keeps its length during the
            // loop.
            for (int i = 0; i < Record.Manifest.Count; i++)
            {
                if (!Uri.IsWellFormedUriString(Record.Manifest[i], UriKind.Absolute))
                    continue;

                Uri original = new Uri(Record.Manifest[i]);

                // Migrate to new database url
                Uri uri = MigrateUri(original);

                // Only local and database URLs are resolved; other schemes stay in the manifest
                // unchanged.
                if (uri.Scheme != "local" && uri.Scheme != Cloud.Assets.DBScheme)
                    continue;

                // find expected metadata for the asset
                AssetRecord assetInfo = await DB.TryFetchAssetRecordWithMetadataAsync(uri).ConfigureAwait(false);

                if (assetInfo == null)
                {
                    if (uri.Scheme == Cloud.Assets.DBScheme)
                    {
                        // Before skipping the asset, check if we _really_ don't have it with a server check
                        var result = await Cloud.Assets.GetGlobalAssetInfo(Cloud.Assets.DBSignature(uri, allowLegacyHex: false)).ConfigureAwait(false);
                        if (cancelationToken.IsCancellationRequested)
                        {
                            Fail("Record upload task cancelled");
                            return false;
                        }
                        // The server has the asset, so it goes into the asset manifest with the
                        // server's hash and size, and the manifest entry keeps its original
                        // string.
                        if (result.IsOK)
                        {
                            Record.AssetManifest.Add(new DBAsset() { Hash = result.Entity.AssetHash, Bytes = result.Entity.Bytes });
                            continue;
                        }
                    }
                    UniLog.Log("WARNING: asset record doesn't exist for " + uri);
                    // Nulling the entry keeps indices stable; PrepareRecord removes nulls after
                    // all stages finish.
                    Record.Manifest[i] = null;
                    // A null value tells UpdateMainAsset to clear graph nodes that point at this
                    // asset. An entry already added for the same migrated URI, for example when
                    // two manifest strings migrate to one URI, is kept.
                    _localAssets.TryAdd(uri, null);
                    continue;
                }

                // Zero-length assets are handled like missing ones: dropped from the manifest and
                // cleared in the graph.
                if (assetInfo.bytes == 0)
                {
                    UniLog.Warning($"Zero-length asset! Excluding from manifest. Hash: {assetInfo.signature}, localFile: {assetInfo.path}, URL: {uri}");
                    Record.Manifest[i] = null;
                    _localAssets.TryAdd(uri, null);
                    continue;
                }


                    // Store local data for upload
                    AssetUploadData uploadData = new AssetUploadData();
                    // The app database URL combines the cloud signature with the local file's
                    // extension.
                    uploadData.appDBURL = Cloud.Assets.GenerateURLWithExtension(assetInfo.cloudsig, Path.GetExtension(assetInfo.path));
                    uploadData.appDBSig = assetInfo.cloudsig;
                    uploadData.bytes = assetInfo.bytes;
                    uploadData.localFile = assetInfo.path;
                    _localAssets.TryAdd(uri, uploadData);

                    // store in database
                    // we don't store the asset in the cache database to avoid collisions, since the appDBURL for local assets might collide with web URLs
                    await Engine.LocalDB
                        .StoreAssetRecordAsync(uploadData.appDBURL, assetInfo.path);

                    // Stays null when the signature already has a list, which turns the later
                    // tasks?.Add calls into no-ops.
                    List<Func<Task>> tasks = null;
                    if (!_metadataUploadTasks.ContainsKey(assetInfo.cloudsig))
                    {
                        tasks = new List<Func<Task>>();
                        _metadataUploadTasks.Add(assetInfo.cloudsig, tasks);
                    }

                // If we have metadata, store it.
                var metadata = await Engine.LocalDB.TryFetchAssetMetadataAsync(uri.ToString());
                if (metadata != null)
                {
                    // The local metadata is re-keyed to the cloud signature and saved before the
                    // upload delegate captures it.
                    metadata.AssetIdentifier = assetInfo.cloudsig;
                    await Engine.LocalDB.SaveAssetMetadataAsync(metadata);

                    // Not awaited here; it runs later, once UploadStarted schedules it.
                    async Task UploadMetadata()
                    {
                        await Cloud.Assets.StoreAssetMetadata(metadata);
                    }

                    tasks?.Add(UploadMetadata);
                }

                var variants = await Engine.LocalDB.GetAllVariantsAsync(uri);
                foreach (var variant in variants)
                {
                    Uri fileUri = new Uri(variant.url);
                    string file = variant.path;

                    // Variants whose cached file is gone are skipped without logging.
                    if (!File.Exists(file))
                        continue;

                    try
                    {
                        // Register the variant under the app DB URL
                        Uri variantUrl = new Uri(uploadData.appDBURL, fileUri.Query);
                        // Resolving a query-only relative reference against the app database URL
                        // keeps its path and swaps in the variant's query.
                        await Engine.LocalDB.StoreCacheRecordAsync(variantUrl, file, false);

                        if (metadata != null)
                        {
                            // Drops the leading '?'; if the query is empty, Substring throws, and
                            // the catch below logs the error and skips this variant.
                            var identifierEnd = variantUrl.Query.Substring(1);

                            // Bitmap and Gaussian splat variants are also seeded into the asset
                            // manager so they are known locally by the cloud signature.
                            if (metadata is BitmapMetadata)
                            {
                                // Try to add the mobile variant to the seed table.
                                var parsedVariant = Texture2DVariantDescriptor.FromIdentifier(identifierEnd);
                                Engine.AssetManager.SeedMobileVariant(assetInfo.cloudsig, parsedVariant);
                            }

                            if (metadata is GaussianSplatMetadata)
                            {
                                var parsedVariant = GaussianSplatVariantDescriptor.FromIdentifier(identifierEnd);
                                Engine.AssetManager.SeedGaussianSplatVariants(assetInfo.cloudsig, parsedVariant);
                            }

                            // Uploads the variant file under the cloud signature plus identifier;
                            // it is marked optional and runs only when scheduled through
                            // UploadStarted.
                            async Task UploadVariant()
                            {
                                // Upload the file
                                var uploadTask = Cloud.Assets.CreateFileAssetUploadTask(Record.OwnerId, assetInfo.cloudsig, identifierEnd, file, null, 5);
                                uploadTask.IsOptional = true;
                                await uploadTask.UploadAssetData().ConfigureAwait(false);
                            }

                            tasks?.Add(UploadVariant);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure affects only this variant; the loop continues with the rest.
                        UniLog.Error($"Exception when scheduling variant upload. Variant URL: {fileUri}, File: {file}\n{ex}", true);
                    }
                }

                // Add the new record to the manifest
                Record.AssetManifest.Add(new DBAsset()
                {
                    Hash = assetInfo.cloudsig,
                    Bytes = assetInfo.bytes,
                });

                // Change the manifest entry to the app DB URL
                if (Record.Manifest[i] == Record.ThumbnailURI)
                    Record.ThumbnailURI = uploadData.appDBURL.ToString();

                // The thumbnail check above must run before this overwrite, because it compares
                // against the original entry string.
                Record.Manifest[i] = uploadData.appDBURL.ToString();
            }

            return true;
        }

        /// <summary>
        /// Works only when the main asset or any graph URL is local; a database-scheme asset just
        /// gets its hash recorded, and other schemes add nothing.
        /// </summary>
        private async Task<bool> UpdateMainAsset(CancellationToken cancelationToken)
        {
            StageDescription = "Collecting & Updating main asset";

            // With no main asset, the record uploads only its manifest assets.
            if (Record.AssetURI == null) return true;
            string origAssetUri = Record.AssetURI;

            // If we currently don't have a uploadable asset, get one.
            Uri recordAssetUri = new Uri(Record.AssetURI);
            // Any local reference in the graph forces a re-export, even when the main asset itself
            // is already in the database.
            if (recordAssetUri.Scheme == "local" || (_graph?.URLNodes?.Any(node => node.Extract<Uri>().Scheme == "local") ?? false))
            {
                // World assets always need to be exported and be uploaded to the asset database, to ensure
                // items said world are referring to, are uploaded.
                if (Record.RecordType == "world" || Record.RecordType == "object")
                {
                    // First, overwrite node values
                    foreach (var node in _graph.URLNodes)
                    {
                        Uri uri = node.Extract<Uri>();

                        // Matching is by exact URI value against the migrated keys stored by
                        // CollectAssets; nodes with no entry, such as web URLs or server-known
                        // assets, are left as they are.
                        if (!_localAssets.TryGetValue(uri, out var nodeUploadData))
                            continue;

                        // A null entry means the asset could not be resolved, so the node is
                        // cleared rather than left pointing at a local file.
                        if (nodeUploadData == null)
                            node.UpdateValue((Uri)null);
                        else
                        {
                            // Tags holding the old URL are rewritten too, so they match the
                            // updated graph.
                            node.UpdateValue(nodeUploadData.appDBURL);

                            // Replace any tags in the records as well
                            Record.ReplaceInTags(uri.ToString(), nodeUploadData.appDBURL.ToString());
                        }
                    }

                    // Export the graph and update the asset
                    string exportTempFile = DB.GetTempFilePath("brson");
                    // The modified graph is written as Brotli-compressed data to a temporary file.
                    DataTreeConverter.Save(_graph.Root, exportTempFile, DataTreeConverter.Compression.Brotli);
                    // Moving the temporary file into the local database returns the new local URI
                    // of the exported graph.
                    recordAssetUri = await DB.ImportLocalAssetAsync(exportTempFile, LocalDB.ImportLocation.Move).ConfigureAwait(false);
                    Record.AssetURI = recordAssetUri.ToString();
                }

                // For other record types this fetches the original local main asset, which is
                // uploaded as it is.
                var assetInfo = await DB.TryFetchAssetRecordWithMetadataAsync(recordAssetUri).ConfigureAwait(false);

                AssetUploadData uploadData = new AssetUploadData();
                uploadData.appDBURL = Cloud.Assets.GenerateURLWithExtension(assetInfo.cloudsig, Path.GetExtension(assetInfo.path));
                uploadData.appDBSig = assetInfo.cloudsig;
                uploadData.bytes = assetInfo.bytes;
                uploadData.localFile = assetInfo.path;
                // Registering it here lets PrepareFilesForUpload find the main asset's local file
                // by hash.
                _localAssets.Add(recordAssetUri, uploadData);

                Record.AssetURI = uploadData.appDBURL.ToString();
                Record.AssetManifest.Add(new DBAsset()
                {
                    Hash = uploadData.appDBSig,
                    Bytes = uploadData.bytes,
                });

                // Keeps a thumbnail that pointed at the old main asset pointing at the new one.
                if (Record.ThumbnailURI == origAssetUri)
                    Record.ThumbnailURI = Record.AssetURI;
            }
            else if(recordAssetUri.Scheme == Cloud.Assets.DBScheme)
            {
                // Only the hash is known for an asset already in the database, so its size is
                // recorded as zero.
                string hash = Cloud.Assets.DBSignature(recordAssetUri, allowLegacyHex: false);
                Record.AssetManifest.Add(new DBAsset()
                {
                    Hash = hash,
                    Bytes = 0,
                });
            }

            return true;
        }

        /// <summary>
        /// LoadGraph must run first, because BuildManifest derives the manifest from the graph when
        /// one exists.
        /// </summary>
        private async Task<bool> PrepareManifest(CancellationToken cancellationToken)
        {
            // If we don't have the graph yet, try loading it from the main asset first
            if (!await LoadGraph(cancellationToken).ConfigureAwait(false))
            {
                return false;
            }

            BuildManifest();
            return true;
        }

        /// <summary>
        /// Builds the hash-to-file map used by ReadFile from the upload data gathered earlier; null
        /// entries are skipped, and the first file seen for a hash is kept.
        /// </summary>
        protected override Task<bool> PrepareFilesForUpload(CancellationToken cancellationToken)
        {
            StageDescription = "Matching local files";

            foreach (var kv in _localAssets)
            {
                var v = kv.Value;

                if (v != null)
                {
                    // Lowercasing makes signatures that differ only in letter case share one
                    // entry.
                    string assetHash = v.appDBSig.ToLowerInvariant();
                    if (!_localFilesByHash.ContainsKey(assetHash))
                        _localFilesByHash.Add(assetHash, v.localFile);
                }
            }

            // Cannot fail, so it always reports success.
            return System.Threading.Tasks.Task.FromResult(true);
        }

        protected override async Task StoreSyncedRecord(Record record)
        {
            record.IsSynced = true;
            // Stores the record with a predicate that compares it to this task's Record using
            // IsSameVersion; what happens on a mismatch is decided inside StoreRecordAsync.
            var sucess = await DB.StoreRecordAsync(record, (r) => r.IsSameVersion(Record));
            if (LOG_PROGRESS)
                UniLog.Log($"RecordSync {Record?.CombinedRecordId}, Saved upserted record: {sucess}\n" + JsonConvert.SerializeObject(Record));
        }
    }
}
