/*
 * Shares a stream that the owner publishes into a local MediaMTX instance, where SinkURL is the
 * local RTMP publish address while the stream is offline. The owner gets a process-wide stream
 * index that gives its local path a name distinct from other sinks in the same process.
 * CreateStreamingPaths sets up either the owner's local path plus a redirect under the shared
 * name, or a path pulling from the tunnel. Other users play it back through the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public class SharedVideoTextureSink : SharedVideoTextureBase
{
    public readonly FieldDrive<string> SinkURL;

    private int? _streamIndex;


    /// <summary>
    /// Indices of sinks currently owned in this process, shared by every instance and locked on
    /// itself.
    /// </summary>
    public static HashSet<int> ActiveStreams = new HashSet<int>();

    /// <summary>
    /// Takes the lowest free index, so with {0, 1, 3} in use it returns 2.
    /// </summary>
    private static int AllocateStreamIndex()
    {
        lock (ActiveStreams)
        {
            int i = 0;
            while (ActiveStreams.Contains(i)) i++;
            ActiveStreams.Add(i);
            return i;
        }
    }

    private static void ReleaseStreamIndex(int index)
    {
        lock (ActiveStreams)
        {
            ActiveStreams.Remove(index);
        }
    }

    /// <summary>
    /// True when the owning user is not the host.
    /// </summary>
    protected override bool CreateListenerForOwner => !this.User.IsHost;

    protected override bool LocalRequiresMediaMTX => this.IsLocalUserOwner || this.World.IsAuthority;

    /// <summary>
    /// Index 0 gives the bare name and any higher index appends its number, so index 2 gives the
    /// name followed by "2"; reading it before an index is allocated throws.
    /// </summary>
    protected override string LocalRTSP_Path
    {
        get
        {
            if (!this._streamIndex.HasValue)
            {
                throw new InvalidOperationException("StreamIndex has not been allocated");
            }
            string path = "Resonite";
            var idx = this._streamIndex ?? 0;
            if (idx > 0) path += idx.ToString();
            return path;
        }
    }

    protected override ITexture2DProvider? ActiveProvider => this._videoTexture;

    protected override void OnAwake()
    {
        base.OnAwake();

        // Allocated before CreateVideoTexture, because the owner's playback URL reads
        // LocalRTSP_Path, which throws without an index.
        if (this.IsLocalUserOwner)
            this._streamIndex = AllocateStreamIndex();

        this.CreateVideoTexture();

        // Streaming user can initialize MediaMTX stream immediately without waiting
        // otherwise wait for Initialize(), in the case the stream is remote, or sink is instantiated by another user
        if (this.World.IsAuthority && !IsLocalUserOwner)
            this.StartTask(this.InitializeMediaMTX);
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();

        // While the owner's first path is offline, the drive targets the RTMP publish URL on port
        // 1935; once the path is online, or for any other user, it is cleared.
        if (this.IsLocalUserOwner && !this.IsMediaMTXStreamOnline)
        {
            this.SinkURL.TrySetTarget($"rtmp://127.0.0.1:{1935}/{LocalRTSP_Path}");
        }
        else
        {
            this.SinkURL.TrySetTarget(null);
        }
    }

    /// <summary>
    /// The owner gets two paths: its local publish path first, which IsMediaMTXStreamOnline reads,
    /// then the shared path redirected to it. Any other user, such as the authority, gets one
    /// shared path pulling over the tunnel port.
    /// </summary>
    protected override async Task<List<MediaMTX_Path>> CreateStreamingPaths()
    {
        List<MediaMTX_Path> paths = new List<MediaMTX_Path>();

        // RTSP stream from owner
        if (this.IsLocalUserOwner)
        {
            paths.Add(await this.Engine.MultimediaServices.MediaMTX!.CreateVideoStreamingPath(LocalRTSP_Path,
                                                                                        hasAudio: true,
                                                                                        offlineStream: true,
                                                                                        MediaMTX_PublisherSource.Instance));
        }

        MediaMTX_Source? publisherSource;
        // Source for sink stream
        if (this.IsLocalUserOwner)
            publisherSource = new MediaMTX_RedirectSource("/" + LocalRTSP_Path);
        else
            publisherSource = new MediaMTX_PullSource($"rtsp://127.0.0.1:{ListenerPort}/{RTSP_Path}");

        paths.Add(await this.Engine.MultimediaServices.MediaMTX!
                        .CreateVideoStreamingPath(RTSP_Path,
                                                                                            hasAudio: true,
                                                                                            offlineStream: true,
                                                                                            publisherSource));

        return paths;
    }

    /// <summary>
    /// Needed by remote users to initialize MediaMTX stream controller to prevent premature destruction of streams on the remote host.
    /// The stream is created by the user, but MediaMTX controller - only on authority user.
    /// </summary>
    public void Initialize(PriviledgedResourceToken token)
    {
        // Throws if already initialized or not the owner, before path creation starts in the
        // background.
        this.InitializeOwner(token);

        UniLog.Log($"Creating shared video texture sink");

        this.StartTask(this.CreateSink);
    }

    private async Task CreateSink()
    {
        await this.InitializeMediaMTX();
    }

    protected override void OnDispose()
    {
        base.OnDispose();

        // Only owners hold an index, so only they return it to the shared set.
        if (this._streamIndex.HasValue)
            ReleaseStreamIndex(this._streamIndex.Value);
    }
}
