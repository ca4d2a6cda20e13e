/*
 * Base for a component that plays a clip as a world audio source. Play controls, position, speed
 * and loop state all go through a synced playback object. Subclasses supply the clip length,
 * channel count, rates and a raw Read at a given sample position. The public Read wraps that raw
 * read and keeps its own running sample position across audio frames, dropping it whenever the
 * player stops being active.
 */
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
    /// Both positions are in samples, and -1000 is their reset value. While clipPosition is below
    /// -1, each read takes nextClipPosition, and a jump from there skips the crossfade.
    /// </summary>
    private double clipPosition = -1000;
    private double nextClipPosition = -1000;
    private float lastResetOffset = float.NegativeInfinity;
    private double lastPlaybackPosition = double.PositiveInfinity;
    /// <summary>
    /// Crossfade length in samples, capped by the simulation frame size; a 128-sample frame gives
    /// 128, and a 1024-sample frame gives 256.
    /// </summary>
    public int ERROR_FADE_SAMPLES => Math.Min(256, AudioSystem.SimulationFrameSize);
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

    protected void UpdateClipLength() => playback.ClipLength = (float)ClipLength;
    private void ResetPlayback()
    {
        clipPosition = -1000;
        nextClipPosition = -1000;
        lastPlaybackPosition = double.PositiveInfinity;
    }

    protected abstract int Read<S>(Span<S> buffer, double position, double rate, bool loop, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>;

    /// <summary>
    /// Reads the next frame from the playback position, in the player's samples. The audio runs
    /// on by itself from frame to frame and is pulled back to the synced position only once it
    /// is off by more than MAX_ERROR seconds, fading from the old run into the new over
    /// ERROR_FADE_SAMPLES. Reads in the same audio frame repeat the same samples.
    /// </summary>
    public void Read<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>
    {
        // An inactive player outputs silence and drops its run, so the next active read starts
        // over from the reset value.
        if (!IsActive)
        {
            ResetPlayback();
            buffer.Fill(default);
            return;
        }
        // Only the first read in a new audio frame advances to nextClipPosition. Later reads in
        // the same frame start again from the unchanged clipPosition.
        if (simulator.AudioFrameIndex != lastAudioFrameIndex || clipPosition < -1)
        {
            lastAudioFrameIndex = simulator.AudioFrameIndex;
            clipPosition = nextClipPosition;
        }
        // Speed is clamped to plus or minus MAX_PLAYBACK_SPEED and scaled by BaseRate, giving
        // source samples per output sample; speed 1.5 with BaseRate 0.5 gives 0.75.
        double rate = MathX.ClampMagnitude((double)Speed, (double)MAX_PLAYBACK_SPEED, 0.0) * BaseRate;
        // Target and length are in samples; a position of 2 s at 48000 Hz is sample 96000.
        double target = Position * (double)SampleRate;
        double length = ClipLength * SampleRate;
        bool loop = Loop;
        double error = Math.Abs(clipPosition - target);
        // A looping clip that wrapped around is as close from the other end
        if (loop && length > 0 && !double.IsInfinity(length))
            error = Math.Min(error, length - error);
        // At 48000 Hz, a jump needs an error above 4800 samples. For a 10 s loop at 1000 Hz with
        // the run at 9990 and the target at 5, the raw error is 9985, folded to 15, so no jump.
        bool jump = error > MAX_ERROR * SampleRate;
        int read;
        if (jump && clipPosition > -1)
        {
            // The old run is read only for the fade length, and any unread tail is zeroed so a
            // short read fades from silence.
            Span<S> old = stackalloc S[Math.Min(ERROR_FADE_SAMPLES, buffer.Length)];
            int oldRead = Read(old, clipPosition, rate, loop, simulator);
            old.Slice(oldRead).Fill(default);
            clipPosition = target;
            read = Read(buffer, clipPosition, rate, loop, simulator);
            buffer.Slice(read).Fill(default);
            // Weights run from 1/(n+1) to n/(n+1); with n = 256, the first sample is almost all
            // old run and the last almost all new.
            for (int i = 0; i < old.Length; i++)
                buffer[i] = S.Lerp(old[i], buffer[i], (i + 1f) / (old.Length + 1f));
        }
        else
        {
            // With no previous run there is nothing to fade from, so the position just snaps to
            // the target.
            if (jump)
                clipPosition = target;
            read = Read(buffer, clipPosition, rate, loop, simulator);
            buffer.Slice(read).Fill(default);
        }
        // The next frame continues where this buffer ends; 512 samples at rate 0.75 advance 384.
        nextClipPosition = clipPosition + buffer.Length * rate;
        if (loop && length > 0 && !double.IsInfinity(length))
        {
            // The remainder keeps the sign of its operand, so with negative speed the add brings
            // it back into range; -10 in a 1000-sample loop becomes 990.
            nextClipPosition %= length;
            if (nextClipPosition < 0)
                nextClipPosition += length;
        }
    }

    protected abstract string DebugString { get; }

    /// <summary>
    /// Sets the maximum speed of playback for any <see cref="AudioClipPlayerBase"/>.
    /// </summary>
    public static float MAX_PLAYBACK_SPEED = 32;

}
