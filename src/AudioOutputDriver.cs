/*
 * Base for an audio output device: AudioFrameRendered pushes rendered stereo frames into a
 * circular buffer, and the derived driver's playback side pulls them through Read, which resamples
 * from the engine rate to the device rate. When too few samples are buffered, Read calls
 * RenderAudio synchronously until enough exist; without a renderer it enters a refill state and
 * returns 0 until at least one output frame has accumulated. Start and Stop bracket playback
 * around the derived OnStart and OnStop, and read and write rates are averaged over fifteen-second
 * windows.
 */
using System;
using System.Runtime.CompilerServices;
using Awwdio;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public abstract class AudioOutputDriver : IAudioDeviceOutput
{
    /// <summary>
    /// Length in seconds of the window over which AverageReadRate and AverageWriteRate are
    /// computed.
    /// </summary>
    public const float AVERAGE_RATE_INTERVAL = 15f;

    public AudioSystem AudioSystem { get; private set; }
    public string Name { get; private set; }
    public string DeviceID { get; private set; }
    public bool IsSystemDefault { get; private set; }
    public bool IsConnected { get; private set; } = true;

    /// <summary>
    /// Samples written but not yet consumed, counted from the reader's last global position.
    /// </summary>
    public virtual int AvailablePlaybackSamples => audioData.AvailableSamples(_readState.lastGlobalPosition);
    public int BufferUnderruns { get; protected set; }
    public double AverageReadRate { get; private set; }
    public double AverageWriteRate { get; private set; }

    public string CurrentContext => _currentContext;

    public System.Action RenderAudio { get; set; }

    private readonly object _lock = new();

    /// <summary>
    /// Starts at 8192 stereo samples; FrameSizeChanged swaps in a new, larger buffer when two
    /// output frames no longer fit.
    /// </summary>
    private CircularAudioBuffer<StereoSample> audioData = new(8192);

    private string _currentContext = null;
    private CircularBufferReadState<StereoSample> _readState = new();
    private bool _started = false;
    private double _lastRead;
    private int _readSampleCount;
    private DateTime _readAccumulatorStart;
    private int _writeSampleCount;
    private DateTime _writeAccumulatorStart;
    /// <summary>
    /// Set after a start or frame size change with no renderer, or when the buffer runs empty with
    /// no renderer; while set, Read returns 0 unless at least one output frame is available.
    /// </summary>
    private bool _refill = false;

    public AudioOutputDriver(string name, string deviceID, bool isDefault, AudioSystem audioSystem)
    {
        Name = name;
        DeviceID = deviceID;
        IsSystemDefault = isDefault;

        AudioSystem = audioSystem;
    }

    private event Action<AudioOutputDriver, bool> _connectedChanged;
    public event Action<AudioOutputDriver, bool> ConnectedChanged
    {
        add
        {
            lock (_lock)
            {
                _connectedChanged += value;
                // New subscribers are told the current connection state at once, inside the lock.
                _connectedChanged(this, IsConnected);
            }
        }

        remove
        {
            lock (_lock)
            {
                _connectedChanged -= value;
            }
        }
    }

    internal void Disconnected()
    {
        if (!IsConnected)
            return;
        
        UniLog.Log("Device disconnected: " + Name);

        IsConnected = false;
        _connectedChanged?.Invoke(this, IsConnected);
    }

    internal void Connected()
    {
        if (IsConnected)
            return;
        
        UniLog.Log("Device connected: " + Name);
        
        IsConnected = true;
        _connectedChanged?.Invoke(this, IsConnected);
    }

    /// <summary>
    /// Updates the system default status of this audio output.
    /// </summary>
    internal bool UpdateDefault(bool isDefault)
    {
        // Returns whether the flag changed, so the caller can react only to real transitions.
        if (isDefault == IsSystemDefault)
            return false;

        IsSystemDefault = isDefault;
        return true;
    }
    
    public abstract int Quantum { get; }
    public abstract int OutputSampleRate { get; }

    public void Start(string context = null)
    {
        if (_started)
            throw new InvalidOperationException("AudioOutputAlreadyStarted");

        _started = true;
        _lastRead = AudioSystem.DSPTime;
        _currentContext = context;

        // With no renderer, the first reads must wait for AudioFrameRendered to fill the buffer
        // before playing.
        if (RenderAudio == null)
            _refill = true;

        OnStart();
    }

    public void Stop()
    {
        if (!_started)
            return;
        
        OnStop();
        _started = false;
        // Moves the read position to the current write index, so data buffered before the stop is
        // skipped when playback resumes.
        _readState.lastGlobalPosition = audioData.GlobalIndex;
        _currentContext = null;
    }

    protected abstract void OnStart();
    protected abstract void OnStop();

    public void AudioFrameRendered(float[] buffer, double dspTime)
    {
        var stereoBuffer = buffer.AsStereoBuffer();
        _writeSampleCount += stereoBuffer.Length;

        DateTime now = DateTime.UtcNow;
        // On the first call the window start is the default DateTime, so the interval is huge and
        // the first average is near zero; later windows span about 15 seconds, e.g. 720000 samples
        // over 15 s gives 48000 per second.
        var rateInterval = (now - _writeAccumulatorStart).TotalSeconds;
        if (rateInterval > AVERAGE_RATE_INTERVAL)
        {
            AverageWriteRate = (double)_writeSampleCount / rateInterval;
            _writeAccumulatorStart = now;
            _writeSampleCount = 0;
        }

        // Put the audio data in the cache instead of rendering straight away
        // Let the renderer pull the appropriate amount of frames
        audioData.Put<StereoSample>(stereoBuffer);
    }

    public virtual void FrameSizeChanged()
    {
        // Two output frames is the minimum capacity; this method only ever grows the buffer.
        var minCapacity = AudioSystem.OutputFrameSize * 2;

        // Leave some headroom to account for jitter and clock drift as well
        if (audioData.Length < minCapacity)
            audioData = new CircularAudioBuffer<StereoSample>(minCapacity);

        if (RenderAudio == null)
            _refill = true;
    }

    protected int Read(Span<StereoSample> buffer)
    {
        // Refill is entered on an empty buffer only when no renderer exists; with one, the render
        // loop below fills the buffer on demand.
        if (AvailablePlaybackSamples == 0 && RenderAudio == null) // no longer enough samples
            _refill = true;

        // The ratio between the renderer sample rate and the output system sample rate
        float sampleRatio = (float)AudioSystem.SampleRate / OutputSampleRate;

        // The amount of samples required at the output device native rate
        int nativeSampleCount = MathX.RoundToInt(buffer.Length * sampleRatio);
        // Example: an engine at 48000 Hz and a device at 44100 Hz give a ratio of about 1.088, so
        // a 441-sample device buffer needs 480 engine samples.
        _readSampleCount += nativeSampleCount;

        // Averaging Read Rates
        DateTime now = DateTime.UtcNow;
        var rateInterval = (now - _readAccumulatorStart).TotalSeconds;
        if (rateInterval > AVERAGE_RATE_INTERVAL)
        {
            AverageReadRate = (double)_readSampleCount / rateInterval;
            _readAccumulatorStart = now;
            _readSampleCount = 0;
        }

        double time = AudioSystem.DSPTime;
        _lastRead = time;

        int available = audioData.AvailableSamples(_readState.lastGlobalPosition);

        if (available < nativeSampleCount)
        {
            var renderer = RenderAudio;

            while (available < nativeSampleCount && renderer != null)
            {
                // _refill is true after a restart or an underrun
                // through RenderAudio this will cause a synchronous
                // rendering

                _refill = false;
                // Clearing _refill before rendering lets the freshly rendered samples play in this
                // same call instead of tripping the starvation check below.
                renderer();

                int availableNow = audioData.AvailableSamples(_readState.lastGlobalPosition);

                if (available == availableNow)
                {
                    // Infinite loop protection, this shouldn't really ever happen

                    break;
                }

                available = availableNow;
                // RenderAudio is re-read on each pass, so if it is cleared elsewhere the loop
                // ends.
                renderer = RenderAudio;
            }
        }

        if (available < AudioSystem.OutputFrameSize && _refill) // Reader starved, stuck in refill
        {
            BufferUnderruns++;
            AudioSystem.Engine.CountAudioRead(empty: true);
            return 0;
        }

        _refill = false;

        // Keeps only the fractional resampling phase between calls, e.g. 1024.375 becomes 0.375.
        _readState.lastPosition = _readState.lastPosition.Frac();

        int read = audioData.Read<StereoSample>(buffer, ref _readState, sampleRatio);
        // Each read, whether or not it returns samples, is reported to the engine's counter, as is
        // the starved return above.
        AudioSystem.Engine.CountAudioRead(empty: read == 0);
        return read;
    }
}
