/*
 * Sends the engine's rendered audio to one SoundFlow playback device. The quantum is read from a
 * short-lived device opened only to inspect its config. Starting creates a PlaybackState: it opens
 * the device, builds a blocking queue that feeds a SoundPlayer in the device's master mixer, and
 * runs a high-priority thread. That thread pulls samples through Read and pushes them into the
 * queue. Stopping disposes the state, and a frame size change rebuilds it so the queue is sized to
 * the new frame length.
 */
using System;
using System.Threading;
using System.Buffers;
using Elements.Assets;
using Elements.Core;
using SoundFlow.Abstracts;
using SoundFlow.Abstracts.Devices;
using SoundFlow.Backends.MiniAudio.Devices;
using SoundFlow.Components;
using SoundFlow.Providers;
using SoundFlow.Structs;

namespace FenrefenEngine;

/// <summary>
/// Audio output driver for a specific output device.
/// </summary>
public sealed class SoundFlowPlaybackDevice : AudioOutputDriver
{
    internal DeviceInfo Info { get; private set; }

    private PlaybackState? _state;

    private int _quantum;

    /// <summary>
    /// Reports -1 while no playback state exists, that is, before start or after stop.
    /// </summary>
    public override int AvailablePlaybackSamples => _state?.AvailableSamples ?? -1;

    public override int OutputSampleRate => SoundFlowAudioDriver.AudioSystem.SampleRate;

    public override int Quantum => _quantum;

    public SoundFlowPlaybackDevice(DeviceInfo info)
        : base(info.Name, info.Name, info.IsDefault, SoundFlowAudioDriver.AudioSystem)
    {
        // Info must be set before UpdateQuantum, which opens a device from it.
        Info = info;
        UpdateQuantum();
    }

    protected override void OnStart()
    {
        _state = new PlaybackState(this);
    }

    protected override void OnStop()
    {
        _state?.Dispose();
        _state = null;
    }

    /// <summary>
    /// A stopped device has no state to rebuild; a running one is stopped and started so a new
    /// queue is created from the current frame size.
    /// </summary>
    public override void FrameSizeChanged()
    {
        if (_state is null)
        {
            return;
        }

        OnStop();
        OnStart();
    }

    public void Connected(DeviceInfo info)
    {
        // Info is replaced first so the quantum is read from the reconnected device, and the base
        // Connected call then runs with both values current.
        Info = info;
        UpdateQuantum();
        Connected();
    }

    private void IncrementUnderruns()
    {
        BufferUnderruns++;
    }

    private void UpdateQuantum()
    {

        // We have to initialize a device in order to read its quantum size.
        using var device = SoundFlowAudioDriver.engine.InitializePlaybackDevice(Info, SoundFlowAudioDriver.Format);
        // If the config is not a MiniAudio config, the quantum is reported as -1.
        if (device.Config is not MiniAudioDeviceConfig config)
        {
            _quantum = -1;
        }
        else
        {
            _quantum = (int)config.PeriodSizeInFrames;
        }
    }

    sealed class PlaybackState : IDisposable
    {
        private readonly CancellationTokenSource _cancelSource;
        private readonly CancellationToken _cancellationToken;

        public readonly SoundFlowPlaybackDevice Owner;
        public readonly AudioPlaybackDevice Device;
        public readonly QueueDataProvider Queue;
        public readonly SoundPlayer Player;

        private readonly Thread _renderLoop;

        public PlaybackState(SoundFlowPlaybackDevice owner)
        {
            var engine = SoundFlowAudioDriver.engine;
            var format = SoundFlowAudioDriver.Format;
            _cancelSource = new CancellationTokenSource();
            _cancellationToken = _cancelSource.Token;

            Owner = owner;
            Device = engine.InitializePlaybackDevice(Owner.Info, format);
            // We size the queue buffer to the render engine's frame length
            // (Multiplied by two because it's stereo.)
            Queue = new QueueDataProvider(SoundFlowAudioDriver.Format, Owner.AudioSystem.OutputFrameSize * 2, QueueFullBehavior.Block);
            Player = new SoundPlayer(engine, format, Queue);
            Device.MasterMixer.AddComponent(Player);
            // The spool thread starts before the device and player, so it can begin filling the
            // queue.
            _renderLoop = new Thread(RenderLoop)
            {
                Priority = ThreadPriority.Highest,
                Name = "SoundFlow Spool"
            };
            _renderLoop.Start();
            Device.Start();
            Player.Play();
        }

        /// <summary>
        /// The queue counts individual floats, so halving gives stereo frames; for example, 960
        /// queued floats are 480 frames.
        /// </summary>
        public int AvailableSamples => Queue.SamplesAvailable / 2;

        private void RenderLoop()
        {
            try
            {

                CancellationToken cancel = _cancellationToken;

                // The queue is primed with OutputFrameSize zeroed floats, which is half its
                // capacity. With a frame size of 1024, that is 1024 floats of silence, or 512
                // stereo frames.
                Queue.AddSamples(new float[Owner.AudioSystem.OutputFrameSize]);

                while (!cancel.IsCancellationRequested)
                {
                    // Nothing to do.
                    if (Owner.RenderAudio is null || cancel.IsCancellationRequested)
                    {
                        continue;
                    }

                    // An underrun is counted whenever the queue is found empty before the next
                    // read.
                    if (AvailableSamples == 0)
                    {
                        Owner.IncrementUnderruns();
                    }

                    // Reads the smaller of the two frame sizes; for example, output 1024 and
                    // simulation 512 gives 512 samples per pass.
                    int numToRead = MathX.Min(Owner.AudioSystem.OutputFrameSize, Owner.AudioSystem.SimulationFrameSize);

                    // The queue was created with QueueFullBehavior.Block, so adding to a full
                    // queue makes this thread wait, which paces the loop to the device's playback.
                    ReadAndQueueAudio(numToRead);
                }
            }
            catch (OperationCanceledException)
            {
                // Just exit cleanly.
            }
            catch (Exception ex)
            {
                UniLog.Error($"Exception in audio device loop:\n{ex}");
            }
        }

        private void ReadAndQueueAudio(int numToRead)
        {
            Span<StereoSample> buffer = stackalloc StereoSample[numToRead];
            int read = Owner.Read(buffer);
            if (read == 0)
            {
                return;
            }

            // Only the samples actually read are queued; a short read queues a shorter slice.
            Span<StereoSample> queued = buffer.Slice(0, read);
            Queue.AddSamples(queued.AsSampleBuffer());
        }

        public void Dispose()
        {
            // Cancellation is signalled and the queue is closed to further adding before the
            // player and device stop, and the spool thread is joined before the player and device
            // are disposed.
            _cancelSource.Cancel();
            Queue.CompleteAdding();
            Player.Stop();
            Device.Stop();
            Queue.Dispose();
            _renderLoop.Join();
            Player.Dispose();
            Device.Dispose();
            _cancelSource.Dispose();
        }
    }
}
