using System;

using Elements.Core;
using Elements.Assets;
using SkyFrost.Base;
using System.Threading.Tasks;
using System.Threading;

namespace FenrefenEngine
{
    /// <summary>
    /// Loads an asset of type A from URL. It fetches metadata M first, lets the subclass pick a
    /// variant D, and only then requests the asset.
    /// </summary>
    public abstract class StaticAssetProvider<A, M, D> : AssetProvider<A>, IAssetRequester, IStaticAssetProvider where A : Asset, new() where M : class, IAssetMetadata, new() where D : class, IEngineAssetVariantDescriptor
    {
        private object _lock = new object();
        public abstract EngineAssetClass AssetClass { get; }

        public Sync<Uri> URL;

        protected override void FreeAsset()
        {
            FreeAsset(false);
        }

        /// <summary>
        /// With keepVariantData true, the descriptor, metadata and loading registration survive, so
        /// the same URL can be re-requested with a new variant.
        /// </summary>
        protected void FreeAsset(bool keepVariantData = false)
        {
            if (!keepVariantData)
            {
                UnregisterLoadingData();
                // Cleared even when no asset was assigned yet, so a new URL fetches its own.
                _variantDescriptor = null;
                _metadata = null;
            }

            if (_asset != null)
            {
                var prevAsset = _asset;
                // _asset is cleared before the callbacks run, so Asset and IsAssetAvailable
                // already report nothing while they execute.
                _asset = null;
                prevAsset.RemoveRequest(this);
                AssetRemoved();
                OnAssetUnloaded();
                _isLoaded = false;
            }
        }

        private void UnregisterLoadingData()
        {
            if (_loadingData == null)
                return;

            _loadingData?.UnregisterProvider(this);
            _loadingData = null;
        }

        protected override void UpdateAsset()
        {
            // Cancelling the previous run keeps a stale update from storing a descriptor or
            // requesting an asset after a newer one has started.
            _cancellation?.Cancel();
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            StartTask(async () => await UpdateAssetAsync(token).ConfigureAwait(false));
        }

        private async Task UpdateAssetAsync(CancellationToken cancellationToken)
        {
            var originalURL = URL.Value;
            var assetURL = ProcessURL(originalURL);

            // This is also true when nothing is loaded yet and the URL is set, because a null
            // AssetURL differs from any URL.
            bool urlChanged = _asset?.AssetURL != assetURL;
            if (urlChanged)
            {
                _requestedUrl = null;
                _originalRequestedUrl = null;
                FreeAsset(false);
            }

            if (assetURL != null)
            {
                if (assetURL.Scheme == "local")
                    World.AssetManager.RegisterLocalAsset(assetURL);

                // Each update drops the old loading registration and opens a fresh one, but only
                // when the asset manager tracks loading.
                UnregisterLoadingData();
                if (_loadingData == null && World.AssetManager.TrackAssetLoading)
                {
                    _loadingData = World.AssetManager.RegisterLoadingAsset(assetURL, this);
                }

                // The remaining work runs in the background, so cancellation and disposal are
                // checked again after the switch.
                await default(ToBackground);
                if (cancellationToken.IsCancellationRequested || IsDisposed)
                {
                    return;
                }

                var engine = Engine;

                if (FetchMetadata)
                {
                    // Only fetch metadata if we don't have it already
                    if (_metadata == null)
                    {
                        var metadata = await engine.AssetManager.RequestMetadata<M>(assetURL, engine.Platform == Platform.Android || WaitOnMetadataFromCloud).ConfigureAwait(false);
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }
                        _metadata = metadata;
                    }
                }
                else
                {
                    _metadata = null;
                }
                if (IsDisposed)
                {
                    return;
                }

                // A null result means the current variant stays. A non-null result replaces it and
                // forces a new request.
                var descriptor = await UpdateVariantDescriptor(_metadata, _variantDescriptor);

                // The lock keeps concurrent update tasks from interleaving the final check, free
                // and request.
                lock (_lock)
                {
                    if (IsDisposed)
                    {
                        return;
                    }
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    if (descriptor != null)
                    {
                        _variantDescriptor = descriptor;
                    }

                    // Without a variant descriptor nothing is requested, even though the old asset
                    // has already been freed.
                    if (Asset == null || urlChanged || descriptor != null)
                    {
                        // The variant data is kept so that the descriptor and metadata just stored
                        // survive the free.
                        FreeAsset(keepVariantData: true);
                        _requestedUrl = assetURL;
                        // IsAssetAvailable compares the current URL against this value, not
                        // against the processed URL.
                        _originalRequestedUrl = originalURL;
                        if (_variantDescriptor != null)
                        {
                            engine.AssetManager.RequestAsset<A>(assetURL, _variantDescriptor, this, _metadata);
                        }
                    }
                    // The kept asset is handed to the registration just opened, as a requested one
                    // would be, so it is reported loaded rather than left pending.
                    else if (_loadingData != null && !_loadingData.RegisterAsset(this, _asset))
                    {
                        UnregisterLoadingData();
                    }
                }
            }
        }

        System.Uri IStaticAssetProvider.URL { get => URL.Value; set => URL.Value = value; }

        private A _asset;
        public override A Asset
        {
            get
            {
                if (IsAssetAvailable)
                    return _asset;

                return null;
            }
        }

        Asset IStaticAssetProvider.Asset => Asset;

        bool IStaticAssetProvider.IsAvailable => IsAssetAvailable;

        // Holds the original URL from the RequestAsset. This might be different than _requestedUrl
        // since we might perform additional computation before asset request (for instance, for DB we access variant data from metadata).
        // However when an asset is loaded, we receive the updated asset in AssignAsset (after the computation for instance).
        private Uri _originalRequestedUrl;
        // Holds the most recent URL that was requested from the asset manager. Keep in mind that
        // this URL might change AFTER an asset request has been made, usually after additional loading/computing stage (like getting variant data).
        private Uri _requestedUrl;
        private bool _isLoaded;
        public override bool IsAssetAvailable
        {
            get
            {
                if (_asset == null)
                {
                    return false;
                }

                // Once URL changes, the old asset is hidden right away, before the pending update
                // replaces it.
                if (URL.Value != _originalRequestedUrl)
                {
                    return false;
                }

                return _asset.LoadState == AssetLoadState.PartiallyLoaded || _asset.LoadState == AssetLoadState.FullyLoaded;
            }
        }

        /// <summary>
        /// In some cases you want to inspect an asset directly without checking whether it's corresponding to the URL (for hash checking for instance)
        /// This should never be used unless you have a specific reason to, since URL is the ultimate source of truth.
        /// Things like cancellation token will reassign the URL without updating this guy.
        /// </summary>
        public A RawAsset => _asset;

        private D _variantDescriptor;
        private M _metadata;
        private AssetLoadingData _loadingData;

        private CancellationTokenSource _cancellation;

        protected virtual bool FetchMetadata => true;

        /// <summary>
        /// Will declare type of asset loading that is being waited on. Can use this to enable streaming specific settings. (such as a maximum bandwidth)
        /// </summary>
        protected virtual bool WaitOnMetadataFromCloud => false;

        protected virtual void OnAssetLoaded() { }

        protected virtual void OnAssetUpdated() { }

        protected virtual void OnAssetUnloaded() { }

        protected abstract ValueTask<D> UpdateVariantDescriptor(M metadata, D currentDescriptor);

		protected override void OnLoading(DataTreeNode node, LoadControl control)
        {
            base.OnLoading(node, control);
            var scheme = URL.Value?.Scheme;

            // Only migrate the URL if it's NOT already a modern scheme.
            if (scheme != null
                && scheme != Cloud.Platform.DBScheme
                && scheme != "http"
                && scheme != "https"
                && scheme != "ftp")
            {
                // Migration waits until loading completes, then rewrites URL and triggers a normal
                // update.
                control.OnLoaded(this, () =>
                {
                    // Go through all the conversions just in case.
                    var url = MigrationHelper.MigrateLegacyURL(URL.Value, Cloud.Platform);
                    if (Cloud.Assets.IsLegacyDB(url))
                    {
                        var sig = Cloud.Assets.DBSignature(url, false);
                        url = Cloud.Assets.GenerateURL(sig);
                    }
                    URL.Value = url;
                }, 0);
            }
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            URL = new Sync<Uri>();
        }

        /// <summary>
        /// Only one asset may be assigned at a time; the previous one must be freed first. A result
        /// for an outdated request is dropped silently.
        /// </summary>
        public void AssignAsset(Asset asset)
        {
            if (_asset != null)
            {
                throw new InvalidOperationException($"Asset already assigned to provider: {this}\n" + $"Existing asset: {_asset}\n" + $"Asset: {asset}");
            }

            // If we received an asset but the URL already changed (since this was triggered)
            if (asset.AssetURL != _requestedUrl)
            {
                return;
            }

            // If the loading data rejects the asset, progress tracking stops for this provider.
            if (_loadingData != null && !_loadingData.RegisterAsset(this, asset))
            {
                UnregisterLoadingData();
            }

            _asset = (A)asset;
		}

        public void AssetLoadStateUpdated(Asset asset)
        {
            // Notifications for an asset other than the current one are ignored.
            if (asset != _asset)
                return;

            switch (asset.LoadState)
            {
                case AssetLoadState.Failed:
                    _loadingData?.RegisterFailed(this, asset);
                    // The loading data is released once, on failure or on full load, so it never
                    // gets a second report.
                    _loadingData = null;
                    break;
                case AssetLoadState.PartiallyLoaded:
                case AssetLoadState.FullyLoaded:

                    // _isLoaded separates the first load, reported as created, from later changes,
                    // reported as updated.
                    if (!_isLoaded)
                    {
                        _isLoaded = true;
                        AssetCreated();
                        OnAssetLoaded();
                    }
                    else
                    {
                        AssetUpdated();
                        OnAssetUpdated();
                    }

                    // Capture rarely changing values
                    var url = asset.AssetURL;
                    var variantIdentifier = _variantDescriptor?.VariantIdentifier;

                    if (asset.LoadState == AssetLoadState.FullyLoaded)
                    {
                        _loadingData?.RegisterFullyLoaded(this, asset);
                        _loadingData = null;
                    }

                    // For local URLs with a variant, the file is gathered in the background once
                    // loading finishes.
                    if (asset.LoadState == AssetLoadState.FullyLoaded && url.Scheme == "local" && !string.IsNullOrEmpty(variantIdentifier))
                    {
                        Task.Run(() => Engine.AssetManager.GatherAssetFile(url, -100));
                    }
                    break;
                case AssetLoadState.Unloaded:
                    // Resetting the flag makes the next load report as created again.
                    _isLoaded = false;
                    AssetRemoved();
                    OnAssetUnloaded();
                    break;
            }
        }
    }
}
