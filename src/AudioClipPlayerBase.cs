using Elements.Assets;
using Elements.Core;
using System;
using System.Linq;
using Awwdio;

namespace FenrefenEngine;

public abstract class AudioClipPlayerBase : Component, IWorldAudioDataSource
{
    public const float MAX_ERROR = 0.1f;
    protected readonly SyncPlayback playback;

    /// <summary>
    /// -1000 and the infinities act as "no position yet" markers. ResetPlayback restores the same
    /// values but leaves lastResetOffset alone.
    /// </summary>
    private double clipPosition = -1000;
    private double nextClipPosition = -1000;
    private float lastResetOffset = float.NegativeInfinity;
    private double lastPlaybackPosition = double.PositiveInfinity;
    /// <summary>
    /// Capped at 256 samples, or at one simulation frame when frames are shorter.
    /// </summary>
    public int ERROR_FADE_SAMPLES => Math.Min(256, AudioSystem.SimulationFrameSize);
    /// <summary>
    /// A streaming clip has infinite length, which still passes the ClipLength &gt; 0 check.
    /// </summary>
    public bool IsActive => CanBeActive && IsPlaying && ClipLength > 0;

    private int lastAudioFrameIndex;

    public float NormalizedPosition
    {
        get => playback.NormalizedPosition;
        set => playback.NormalizedPosition = value;
    }

    public float Position
    {
        get => playback.Position;
        set => playback.Position = value;
    }

    public float Speed
    {
        get => playback.Speed;
        set => playback.Speed = value;
    }

    public bool IsPlaying => playback.IsPlaying;
    public bool IsFinished => playback.IsFinished;

    public bool IsStreaming => double.IsInfinity(ClipLength);

    public bool Loop
    {
        get => playback.Loop;
        set => playback.Loop = value;
    }

    public abstract double ClipLength { get; }
    public abstract int ChannelCount { get; }

    protected abstract bool CanBeActive { get; }
    protected abstract double BaseRate { get; }
    protected abstract int SampleRate { get; }

    [SyncMethod(typeof(Action), new string[] { })]
    public void Play() => playback.Play();

    [SyncMethod(typeof(Action), new string[] { })]
    public void Stop() => playback.Stop();

    [SyncMethod(typeof(Action), new string[] { })]
    public void Pause() => playback.Pause();

    [SyncMethod(typeof(Action), new string[] { })]
    public void Resume() => playback.Resume();

    /// <summary>
    /// An infinite streaming length stays infinity after the cast to float.
    /// </summary>
    protected void UpdateClipLength() => playback.ClipLength = (float)ClipLength;
    private void ResetPlayback()
    {
        clipPosition = -1000;
        nextClipPosition = -1000;
        lastPlaybackPosition = double.PositiveInfinity;
    }

    protected abstract int Read<S>(Span<S> buffer, double position, double rate, bool loop, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>;

    protected abstract string DebugString { get; }

    /// <summary>
    /// Sets the maximum speed of playback for any <see cref="AudioClipPlayerBase"/>.
    /// </summary>
    public static float MAX_PLAYBACK_SPEED = 32;

}
