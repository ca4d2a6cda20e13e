/*
 * Schedules thumbnail captures for one world and can upload each new capture as the session's
 * public thumbnail. A caller polls ShouldCapture, takes a capture and reports the file through
 * UpdateLocalThumbnail. That call widens the next capture interval and either starts a background
 * upload or forwards an http(s) URL directly. Uploads run in a thread-pool task with a
 * cancellation source that InvalidateThumbnail cancels, and on success the URL is handed to the
 * local user on the world's own thread. While _isUploading is set, captures are refused and no
 * second upload starts.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SkyFrost.Base;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class SessionThumbnailData
{
    /// <summary>
    /// Waits between captures, stepped through from the first entry and then held at the last: 5 s,
    /// then 15 s, and so on up to 120 s. Headless hosts use the three-entry list instead.
    /// </summary>
    private static int[] CAPTURE_INTERVALS_SECONDS = [5, 15, 30, 60, 120];
    private static int[] HEADLESS_INTERVAL_SECONDS = [15, 60, 120];

    private int[] CaptureIntervals =>
        Engine.InputInterface.HeadOutputDevice == HeadOutputDevice.Headless ? HEADLESS_INTERVAL_SECONDS : CAPTURE_INTERVALS_SECONDS;
    
    public Engine Engine { get; private set; }
    public World World { get; private set; }

    public Uri LocalThumbnail { get; private set; }
    public string LocalThumbnailPath { get; private set; }

    public ThumbnailInfo PublicThumbnail { get; private set; }
    public Uri PublicThumbnailUrl { get; private set; }
    public DateTime CaptureTime { get; private set; }
    public DateTime UploadTime { get; private set; }
    public DateTime LastExtendRequestTime { get; private set; }
    private string _lastUpload;
    private bool _isUploading;
    private bool _uploadPublic;
    /// <summary>
    /// Index into CaptureIntervals. It only ever grows, and InvalidateThumbnail does not reset it.
    /// </summary>
    private int _captureIntervalIndex;
    private CancellationTokenSource _uploadCancellation;
    
    public event Action<SessionThumbnailData> ThumbnailUpdated;
    
    public SessionThumbnailData(World world)
    {
        Engine = world.Engine;
        World = world;
        
        // This way we'll always take a new thumbnail at the start of the session 
        CaptureTime = DateTime.UtcNow;
    }

    public bool ShouldCapture()
    {
        if (_isUploading) return false;

        // After InvalidateThumbnail sets CaptureTime to its default, the elapsed time is huge, so
        // this returns true at once unless an upload is running.
        return (DateTime.UtcNow - CaptureTime).TotalSeconds >= CurrentCaptureInterval;
    }

    public void UpdateCaptureTime()
    {
        CaptureTime = DateTime.UtcNow;
    }

    public void InvalidateThumbnail()
    {
        LocalThumbnail = null;
        LocalThumbnailPath = null;
        PublicThumbnailUrl = null;
        PublicThumbnail = null;
        CaptureTime = default;
        
        // Upload's finally only clears _isUploading when not cancelled, so it is cleared here.
        _uploadCancellation?.Cancel();
        _uploadCancellation = null;
        _isUploading = false;
    }
    
    public void UpdateLocalThumbnail(Uri url, string filePath)
    {
        LocalThumbnail = url;
        LocalThumbnailPath = filePath;
        CaptureTime = DateTime.UtcNow;
        
        ThumbnailUpdated?.Invoke(this);
        
        // Each reported capture advances one step. On a non-headless host the index reaches the
        // last entry, 120 seconds, after four captures and stays there.
        if (_captureIntervalIndex < CaptureIntervals.Length - 1) _captureIntervalIndex++;
        
        if (UploadPublic && File.Exists(filePath))
            StartUpload();
        else
        {
            // Since thumbnail isn't being re-uploaded, we just propagate any thumbnail 
            // recieved from the ThumbnailInfo, as long as it isn't a file
            if (url != null && url.Scheme is "http" or "https")
                UpdatePublicThumbnailURL(url);
        }
    }
    
    private void StartUpload()
    {
        if (_isUploading)
            throw new InvalidOperationException("Cannot start thumbnail upload when already uploading!");
        
        // It means it didn't change, so we don't upload it
        if (LocalThumbnailPath == _lastUpload) return;
        
        _isUploading = true;
        _uploadCancellation = new CancellationTokenSource();
        var token = _uploadCancellation.Token;
        // The token is captured before Task.Run so the task keeps observing this source even after
        // InvalidateThumbnail sets the field to null.
        Task.Run(async () => await Upload(token));
    }

    private async Task Upload(CancellationToken cancellationToken)
    {
        try
        {
            const int MAX_ATTEMPTS = 3;
            int uploadAttempts = 0;
            CloudResult<ThumbnailInfo> result;
            // The loop makes at most four upload attempts: the post-increment check passes for
            // counts 0, 1 and 2 and fails at 3, with a ten-second wait before each retry.
            do
            {
                // If it's the first attempt going -> post it immediately
                if (uploadAttempts > 0) 
                    await Task.Delay(TimeSpan.FromSeconds(10), cancellationToken).ConfigureAwait(false);

                if (cancellationToken.IsCancellationRequested) return;
                
                // Recorded before the upload, so StartUpload and the UploadPublic setter skip this
                // same path even if the attempt fails.
                _lastUpload = LocalThumbnailPath;
                
                result = await Engine.Cloud.Assets
                    .UploadThumbnail(LocalThumbnailPath, World?.SessionId ?? "unknown")
                    .ConfigureAwait(false);

                if (result.IsOK) break;    // We don't do anything further if it's all good
            } while (uploadAttempts++ < MAX_ATTEMPTS);

            if (cancellationToken.IsCancellationRequested) return;
            
            if (result.IsOK)
            {
                Uri thumbnailUrl = Engine.Cloud.Assets.ThumbnailToHttp(result.Entity);
                // Stores the local file as the cache entry for the public URL before that URL is
                // published.
                await Engine.LocalDB.StoreCacheRecordAsync(thumbnailUrl, LocalThumbnailPath, false)
                    .ConfigureAwait(false);
                if (cancellationToken.IsCancellationRequested) return;
                
                UploadTime = DateTime.UtcNow;
                PublicThumbnail = result.Entity;
                UpdatePublicThumbnailURL(thumbnailUrl);
            }
            else
                UniLog.Warning($"Error uploading thumbnail {LocalThumbnailPath}: {result.State} - {result.Content}");
        }
        catch (Exception e)
        {
            UniLog.Error("Exception uploading thumbnail:\n" + e, true);
        }
        finally
        {
            // Only restore it if we're not cancelled
            if (!cancellationToken.IsCancellationRequested)
            {
                // When cancelled, InvalidateThumbnail has already reset these fields and a newer
                // upload may own them, so they are left as they are.
                _isUploading = false;
                _uploadCancellation?.Dispose();
                _uploadCancellation = null;
            }
        }
    }

    private void UpdatePublicThumbnailURL(Uri url)
    {
        PublicThumbnailUrl = url;
        // We need to run this on the virtual thread because the code for thumbnail update
        // can run game code, causing problems. Tick() would create more weird issues, because
        // it can be called even outside the update loop.
        World.RunSynchronously(() =>
        {
            World.LocalUser.UpdateThumbnail(url);
        }, false);
    }
    
    /// <summary>
    /// Detaches the world, the public thumbnail info and all ThumbnailUpdated subscribers.
    /// </summary>
    public void Destroy()
    {
        World = null;
        PublicThumbnail = null;
        ThumbnailUpdated = null;
    }

    public bool UploadPublic
    {
        // Reads false until a local thumbnail path exists, even when uploading is enabled.
        get => _uploadPublic && !string.IsNullOrEmpty(LocalThumbnailPath);
        set
        {
            if (_uploadPublic != value)
            {
                _uploadPublic = value;
                // Turning uploads on starts one immediately only for a path not yet uploaded and
                // only when nothing is in flight. Turning them off does not cancel a running
                // upload.
                if (_uploadPublic && !string.IsNullOrEmpty(LocalThumbnailPath) &&
                    LocalThumbnailPath != _lastUpload && !_isUploading)
                    StartUpload();
            }
        }
    }

    /// <summary>
    /// Interval in seconds for the current step, compared by ShouldCapture against the time since
    /// CaptureTime.
    /// </summary>
    public int CurrentCaptureInterval => CaptureIntervals[_captureIntervalIndex];
}
