/*
 * Resolves asset URLs to local files. It returns a cached file from the local database when that
 * file exists and is non-empty, and otherwise starts a job on a shared AssetGatherer, whose
 * outcome GatherResult unwraps. Changes to the gather settings reset the parallelism of the
 * download category and the local-session category. Started and finished jobs are counted on the
 * Engine, and PrecacheName gives the file name used in the precache directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Holds either a ready file path or a pending job. GetFile returns the path at once or awaits the
/// job.
/// </summary>
public readonly struct GatherResult
{
    public readonly string? cachedFile;
    public readonly EngineGatherJob? gatherJob;

    public GatherResult(string cachedFile)
    {
        this.cachedFile = cachedFile;
        this.gatherJob = null;
    }

    public GatherResult(EngineGatherJob gatherJob)
    {
        this.gatherJob = gatherJob;
        this.cachedFile = null;
    }

    public async ValueTask<string?> GetFile()
    {
        if (cachedFile != null)
            return cachedFile;

        await gatherJob!.Task.ConfigureAwait(false);
        // A job counts only if it succeeded and its file still exists. Otherwise the failure is
        // logged together with the job, and null is returned.
        if (gatherJob!.State == GatherJobState.Success && File.Exists(gatherJob.FilePath))
        {
            return gatherJob.FilePath;
        }

        UniLog.Warning($"Failed gather for {gatherJob.URL}, path: {gatherJob.FilePath}\n{gatherJob}");
        return null;
    }
}

public class EngineAssetGatherer
{
    private AssetGatherer<EngineGatherJob> _assetGatherer;
    public AssetManager Manager { get; private set; }
    public Engine Engine => Manager.Engine;

    public EngineAssetGatherer(AssetManager manager)
    {
        Manager = manager;
        _assetGatherer = new AssetGatherer<EngineGatherJob>(Engine.Cloud);
        _assetGatherer.TemporaryPath = Engine.LocalDB.AssetCachePath;
        Settings.RegisterValueChanges<AssetGatherSettings>(OnGatherSettingsUpdated);
    }

    void OnGatherSettingsUpdated(AssetGatherSettings settings)
    {
        _assetGatherer.SetCategoryParallelism(GatherJob.DEFAULT_CATEGORY, (int)settings.MaxConcurrentDownloads);
        _assetGatherer.SetCategoryParallelism(EngineGatherJob.LOCAL_CATEGORY, (int)settings.MaxConcurrentAssetTransfers);
    }


    public async ValueTask<GatherResult> Gather(Uri url, float priority, DB_Endpoint? overrideEndpoint = null)
    {
        var record = await Manager.LocalDB.TryFetchAssetRecordAsync(url).ConfigureAwait(false);
        var alreadyCached = record?.path;

        var cachedAssetExistsFile =
            (!string.IsNullOrEmpty(alreadyCached)) && File.Exists(alreadyCached);
        // A zero-length cached file is invalid. It is deleted only when its path lies inside the
        // database, and a new gather job starts either way, as it also does when there is no
        // record.
        if (cachedAssetExistsFile && IsFileValid(alreadyCached!))
            return new(alreadyCached!);

        if (cachedAssetExistsFile && Manager.LocalDB.IsPathWithinDatabase(alreadyCached!))
            FileUtil.Delete(alreadyCached!);

        var job = _assetGatherer.Gather(url, priority, InitGatherJob);
        return new(job);
    }

    private void InitGatherJob(EngineGatherJob job)
    {
        job.Initialize(Engine);
        Engine.CountGatherJobStarted();
        // ExecuteSynchronously runs the finish count on the thread that completes the job, and the
        // count records success only for the Success state.
        job.Task.ContinueWith(_ => Engine.CountGatherJobFinished(job.State == GatherJobState.Success), TaskContinuationOptions.ExecuteSynchronously);
    }


    public static bool IsFileValid(string path)
    {
        try
        {
            var info = new FileInfo(path);
            // Any error while reading the file, such as a missing path, also yields false.
            return info.Length > 0;
        }
        catch { return false; }
    }

    public static string PrecacheName(string name)
    {
        using var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(name));
        var hash = FileUtil.ComputeHash(stream);
        // The base64 hash is made safe for file names: '+' becomes '-', '/' becomes '_', and '='
        // padding is dropped, so "ab+/c=" turns into "ab-_c".
        return Convert.ToBase64String(hash).Replace('+', '-').Replace('/', '_').Replace("=", "");
    }

    public void GetAllJobs(List<EngineGatherJob> jobs)
    {
        _assetGatherer.GetAllJobs(jobs);
    }

    public void GetActiveJobs(List<EngineGatherJob> jobs)
    {
        _assetGatherer.GetActiveJobs(jobs);
    }

    public long TotalBytesPerSecond => _assetGatherer.TotalBytesPerSecond;
}
