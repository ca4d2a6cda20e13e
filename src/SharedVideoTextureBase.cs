/*
 * Abstract base for components that share a video stream through MediaMTX and the TCP tunnel from
 * TCP_TunnelBase. Texture asset calls are forwarded to the ActiveProvider chosen by the subclass,
 * and audio reads go to the playback texture. OnAwake derives an RTSP path name that every peer
 * computes the same way. MediaMTX paths are created at most once through a locked, cached task. A
 * TaskCompletionSource holds back tunnel connections from non-owner users until those paths exist.
 * The playback URL is set or cleared as the component is enabled or disabled.
 */
using System;
using Elements.Assets;
using Elements.Core;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Awwdio;

namespace FenrefenEngine;

public abstract class SharedVideoTextureBase : TCP_TunnelBase, ITexture2DProvider, IWorldAudioDataSource
{
    private PriviledgedResourceToken _token;
    /// <summary>
    /// Created only when LocalRequiresMediaMTX; completed once the streaming paths exist, releasing
    /// waiting non-owner connections.
    /// </summary>
    private TaskCompletionSource? _mediaMTXinitTask;


    protected VideoTextureProvider? _videoTexture;

    private List<MediaMTX_Path>? _mediaMTXpaths;
    /// <summary>
    /// Cached result of the single CreateStreamingPaths call, guarded by _mediaMTXpathsLock so
    /// concurrent callers share one task.
    /// </summary>
    private Task<List<MediaMTX_Path>>? _mediaMTXpathsTask;
    private readonly object _mediaMTXpathsLock = new();


    /// <summary>
    /// Indicates if the current user should manage the MediaMTX streaming paths
    /// </summary>
    protected abstract bool LocalRequiresMediaMTX { get; }

    protected abstract ITexture2DProvider? ActiveProvider { get; }

    public string RTSP_Path { get; private set; }

    protected virtual string LocalRTSP_Path => throw new NotSupportedException("Local RTSP Path is not supported");

    public bool IsActive => this._videoTexture?.IsActive ?? false;

    public int ChannelCount => this._videoTexture?.ChannelCount ?? 0;

    public ITexture2D Asset => ((IAssetProvider<ITexture2D>)this.ActiveProvider!).Asset;
    public int AssetReferenceCount => this.ActiveProvider!.AssetReferenceCount;

    public IEnumerable<IAssetRef> References => this.ActiveProvider!.References;

    public IAsset GenericAsset => this.ActiveProvider!.GenericAsset;

    public bool IsAssetAvailable => this.ActiveProvider!.IsAssetAvailable;
    ITexture IAssetProvider<ITexture>.Asset => this.Asset;

    public void ReferenceFreed(IAssetRef reference)
    {
        this.ActiveProvider!.ReferenceFreed(reference);
    }

    public void ReferenceSet(IAssetRef reference)
    {
        this.ActiveProvider!.ReferenceSet(reference);
    }

    public void RegisterUpdateListener(IAssetRef reference)
    {
        this.ActiveProvider!.RegisterUpdateListener(reference);
    }

    public void SendAssetCreated()
    {
        this.ActiveProvider!.SendAssetCreated();
    }

    public void SendAssetRemoved()
    {
        this.ActiveProvider!.SendAssetRemoved();
    }

    public void SendAssetUpdated()
    {
        this.ActiveProvider!.SendAssetUpdated();
    }

    public void UnregisterUpdateListener(IAssetRef reference)
    {
        this.ActiveProvider!.UnregisterUpdateListener(reference);
    }

    public void Read<S>(Span<S> buffer, AudioSimulator system) where S : unmanaged, IAudioSample<S>
    {
        this._videoTexture?.Read<S>(buffer, system);
    }

    /// <summary>
    /// Reports the state of the first path only, and false before any paths exist.
    /// </summary>
    public bool IsMediaMTXStreamOnline => this._mediaMTXpaths?[0].IsOnline ?? false;

    protected override void OnAwake()
    {
        base.OnAwake();

        if (this.LocalRequiresMediaMTX)
            this._mediaMTXinitTask = new TaskCompletionSource();

        // Built from the session id and this component's reference id in upper case, so every peer
        // hashes the same input and names the same path.
        this.RTSP_Path = CryptoHelper.HashIDToToken($"{this.World.SessionId}-{this.ReferenceID}".ToUpperInvariant());
    }

    /// <summary>
    /// May run once and only on the owner. Revoking the token destroys the component on the
    /// synchronous update.
    /// </summary>
    protected void InitializeOwner(PriviledgedResourceToken token)
    {
        ArgumentNullException.ThrowIfNull(token);

        if (this._token != null) throw new InvalidOperationException("Token has already been assigned");
        if (!this.IsLocalUserOwner) throw new InvalidOperationException("This can only be initialized by the owner user");

        _token = token;
        token.OnRevoked += () => this.RunSynchronously(this.Destroy);
    }

    /// <summary>
    /// Streams and plays at full volume. The subclass hook runs before any URL is set, and the URL
    /// is set only if the component is enabled; otherwise OnEnabled sets it later.
    /// </summary>
    protected void CreateVideoTexture()
    {
        this._videoTexture = this.World.LocalSlot.AttachComponent<VideoTextureProvider>();
        this._videoTexture.Stream.Value = true;
        this._videoTexture.Volume.Value = 1f;
        this._videoTexture.Play();
        this.OnVideoTextureCreated(this._videoTexture);

        if (this.Enabled)
        {
            this.SetVideoTextureURL();
        }
    }
    protected override void OnEnabled()
    {
        base.OnEnabled();
        if (this._videoTexture != null)
        {
            this.SetVideoTextureURL();
        }
    }

    protected override void OnDisabled()
    {
        base.OnDisabled();
        if (this._videoTexture != null)
        {
            this.ClearVideoTextureURL();
        }
    }

    private void ClearVideoTextureURL()
    {
        this._videoTexture.URL.Value = null;
    }
    /// <summary>
    /// The owner plays its own local path on port 8554, and the authority plays the shared path on
    /// 8554. Everyone else reaches the authority's MediaMTX through the tunnel port from
    /// ListenerPort.
    /// </summary>
    private void SetVideoTextureURL()
    {

        if (this.IsLocalUserOwner)
            this._videoTexture!.URL.Value = new Uri($"rtsp://127.0.0.1:{8554}/{LocalRTSP_Path}");
        else if (this.World.IsAuthority)
            this._videoTexture!.URL.Value = new Uri($"rtsp://127.0.0.1:{8554}/{RTSP_Path}");
        else
            this._videoTexture!.URL.Value = new Uri($"rtsp://127.0.0.1:{this.ListenerPort}/{RTSP_Path}");
    }

    protected virtual void OnVideoTextureCreated(VideoTextureProvider provider)
    {
    }

    /// <summary>
    /// Creates streaming source path and destination path. First is publishing path, second is reading path.
    /// </summary>
    protected abstract Task<List<MediaMTX_Path>> CreateStreamingPaths();

    /// <summary>
    /// Whichever of InitializeMediaMTX or InitializeConnection runs first starts path creation, and
    /// any later caller awaits the same task.
    /// </summary>
    private Task<List<MediaMTX_Path>> GetStreamingPaths()
    {
        lock (this._mediaMTXpathsLock)
        {
            return this._mediaMTXpathsTask ??= this.CreateStreamingPaths();
        }
    }

    protected async Task InitializeMediaMTX()
    {
        this._mediaMTXpaths = await this.GetStreamingPaths();
        // Paths are created once per component; whichever setup finishes first releases readers.
        this._mediaMTXinitTask!.TrySetResult();
    }

    /// <summary>
    /// The component's owner connecting through the tunnel creates the paths if needed before
    /// connecting to 8554, then releases the gate only if this call created them. Any other user
    /// waits on the gate before connecting.
    /// </summary>
    protected override async Task InitializeConnection(User remoteUser, TcpClient client, CancellationToken cancellationToken)
    {
        if (this.User == remoteUser)
        {
            bool pathsInitialized = _mediaMTXpaths != null;
            if (!pathsInitialized)
            {
                UniLog.Log($"Initializing {this.GetType().Name} TcpClient for streaming user");
                this._mediaMTXpaths = await this.GetStreamingPaths().ConfigureAwait(false);
            } else
            {
                UniLog.Log($"Connecting {this.GetType().Name} TcpClient for streaming users - paths already initialized");
            }
            await client.ConnectAsync("127.0.0.1", 8554, cancellationToken);
            if (!pathsInitialized)
            {
                this._mediaMTXinitTask!.TrySetResult();
            }
            UniLog.Log($"{this.GetType().Name} TcpClient for streaming user initialized");
        }
        else
        {
            UniLog.Log($"User {remoteUser} is connecting to {this.GetType().Name}. Connecting to RTSP port");
            await this._mediaMTXinitTask!.Task.ConfigureAwait(false);
            await client.ConnectAsync("127.0.0.1", 8554, cancellationToken).ConfigureAwait(false);
            UniLog.Log($"User {remoteUser} has been connected to {this.GetType().Name}");
        }
    }

    /// <summary>
    /// Clears the field before disposing the paths, so IsMediaMTXStreamOnline reads false from then
    /// on.
    /// </summary>
    protected override void OnDispose()
    {
        base.OnDispose();

        this._token?.Dispose();

        this._videoTexture?.Destroy();

        var mediaMTXpaths = this._mediaMTXpaths;
        this._mediaMTXpaths = null;

        if (mediaMTXpaths != null)
            foreach (var path in mediaMTXpaths)
                path.Dispose();
    }
}
