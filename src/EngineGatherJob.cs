/*
 * Extends GatherJob with two sources besides the base download. The first is a precache directory,
 * checked first for database URLs. The second is a world session, which serves "local" URLs, or
 * every job while ForceGatherFrom names a live world. A session gather waits on a completion
 * source that is set by the asset callback, by world destruction or by a missing session. Finished
 * files are stored as cache records and, when precache generation is on, copied into the precache
 * directory under the same name RunDownload looks up.
 */
using Renderite.Shared;
using System;
using System.IO;
using System.Threading.Tasks;
using SkyFrost.Base;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
    public class EngineGatherJob : GatherJob
    {
        /// <summary>
        /// While this holds a world that is not destroyed, every job not served from precache goes
        /// through that world's session instead of the base download.
        /// </summary>
        public static World? ForceGatherFrom;

        public Engine Engine { get; private set; }
        public EngineSkyFrostInterface? Cloud => Engine?.Cloud;

        /// <summary>
        /// Category for jobs gathered through a world session
        /// </summary>
        public static readonly object LOCAL_CATEGORY = new();

        public override object CategoryKey
        {
            get
            {
                // Local-scheme jobs fall into their own category, whose parallelism the gather
                // settings set apart from ordinary downloads.
                if (URL.Scheme == "local") return LOCAL_CATEGORY;
                return base.CategoryKey;
            }
        }

        public void Initialize(Engine engine)
        {
            this.Engine = engine;
        }

        protected override Task RunDownload()
        {
            if (Engine.PrecachePath != null && URL.Scheme == Cloud.Assets.DBScheme)
            {
                var file = Cloud.Assets.DBFilename(URL);

                // Precache directory has other normalization
                file = EngineAssetGatherer.PrecacheName(file);

                var path = System.IO.Path.Combine(Engine.PrecachePath, file);

                // A precached copy finishes the job at once, with no download.
                if (System.IO.File.Exists(path))
                {
                    FinishGathering(path);
                    return Task.CompletedTask;
                }
            }

            if (URL.Scheme == "local" || (ForceGatherFrom != null && !ForceGatherFrom.IsDestroyed))
            {
                return RunSessionDownload();
            }

            return base.RunDownload();
        }

        private TaskCompletionSource<dummy>? _sessionGatherCompletionSource;
        private World? _registeredWorld;
        private async Task RunSessionDownload()
        {
            this.State = GatherJobState.Starting;

            // Guard against anomalous requests for local assets which are hosted by self.
            if (URL.Host == Engine.LocalDB.MachineID)
            {
                Fail("Asset owner is host", true);
                return;
            }

            _registeredWorld = Engine.AssetManager.GetBestWorldForLocal(URL);
            if (_registeredWorld != null)
            {
                // Completed by SessionAssetGathered, OnWorldDestroyed or a null session. Awaiting
                // it below makes the job's task span the whole session transfer.
                _sessionGatherCompletionSource = new TaskCompletionSource<dummy>();
                SessionGatherCallbacks callbacks = new SessionGatherCallbacks(
                    SessionAssetGathered,
                    SessionGatherProgress
                );

                // The session is read and the request is made on the world's own synchronous
                // context.
                _registeredWorld.RunSynchronously(() =>
                {
                    if (_registeredWorld.Session == null)
                    {
                        Fail("World Session is null!", allowWorldFallback: true);
                        _sessionGatherCompletionSource.TrySetResult(default);
                    }
                    else
                    {
                        _registeredWorld.Session.Assets.RequestAsset(URL, callbacks);
                    }
                });

                // With this subscription, a world destroyed before the asset arrives fails the job
                // and releases the wait.
                _registeredWorld.WorldDestroyed += OnWorldDestroyed;
                await _sessionGatherCompletionSource.Task;
            }
            else
            {
                Fail("Couldn't find world with the owner of the asset", true);
            }
        }

        void OnWorldDestroyed(World world)
        {
            Fail("The world of the asset owner has been destroyed", true);
            _sessionGatherCompletionSource!.TrySetResult(default);
        }

        void SessionAssetGathered(Uri assetURL, string filePath, string failReason)
        {
            if (filePath == null)
                Fail(failReason);
            else
                FinishGathering(filePath!);
            _sessionGatherCompletionSource!.TrySetResult(default);
            // Unhooking and clearing the world keeps a later destruction from failing a job that
            // has already finished.
            if (_registeredWorld != null)
            {
                _registeredWorld.WorldDestroyed -= OnWorldDestroyed;
                _registeredWorld = null;
            }
        }

        void SessionGatherProgress(Uri assetURL, long totalBytes, long receivedBytes)
        {
            // The first progress report moves the job into the downloading state before the byte
            // counts are updated.
            if (this.State != GatherJobState.Downloading)
                StartGathering();
            UpdateBytes(totalBytes, receivedBytes);
        }

        protected override async Task<string?> FinishGather()
        {
            var cached = await Engine.LocalDB.StoreCacheRecordAsync(URL, FilePath).ConfigureAwait(false);
            if (Engine.GeneratePrecache && URL.Scheme == Cloud.Assets.DBScheme && File.Exists(cached))
            {
                var file = Cloud.Assets.DBFilename(URL);

                // Precache directory has other normalization
                file = EngineAssetGatherer.PrecacheName(file);

                var path = System.IO.Path.Combine(Engine.PrecachePath, file);
            
                // An existing precache file is kept, so a given name is copied only if nothing is
                // there yet.
                if (!System.IO.File.Exists(path))
                {
                    System.IO.File.Copy(FilePath, path);
                }
            }
            return cached;
        }
    }
}
