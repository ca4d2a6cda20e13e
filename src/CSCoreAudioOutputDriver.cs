/*
 * Plays engine audio on one WASAPI render endpoint by acting as the wave and sample source of a
 * WasapiOut, which pulls data through the Read overloads. Both Read paths go through ReadAuto,
 * which fetches stereo frames, converts them to the device's channel layout and reports the bytes
 * written. Outputs that are not float are converted to 8- or 16-bit integers. Latencies in
 * milliseconds come from the audio system's frame sizes, and FrameSizeChanged rebuilds an output
 * that is playing. OnStart creates the WasapiOut lazily, OnStop only stops it, and UpdateDevice
 * replaces a device handle that has been disposed.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CSCore;
using CSCore.CoreAudioAPI;
using CSCore.SoundOut;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine
{
    public class CSCoreAudioOutputDriver : AudioOutputDriver, IWaveSource, ISampleSource
    {
        private AudioSystem system;
        private MMDevice? _device;
        private string? _deviceName;
        private WasapiOut? _out;
        private WaveFormat _format;
        private int _latency;
        private int _refreshLatency;

        /// <summary>
        /// Prefers the rate WASAPI actually negotiated, and falls back to the requested format
        /// before any output exists.
        /// </summary>
        public override int OutputSampleRate => _out?.ActualOutputFormat?.SampleRate ?? _format.SampleRate;

        public CSCoreAudioOutputDriver(AudioSystem system, MMDevice device, bool isDefault)
            : base(device.FriendlyName, device.DeviceID ?? device.FriendlyName, isDefault, system)
        {
            this.system = system;
            InitDevice(device);
        }

        private Stopwatch playbackUpdateTimer = new Stopwatch();

        public bool CanSeek => false;
        public WaveFormat WaveFormat => _format;

        /// <summary>
        /// Returns -1 when no WasapiOut exists yet.
        /// </summary>
        public override int AvailablePlaybackSamples => _out?.CurrentPadding ?? -1;

        public long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public long Length => throw new NotSupportedException();
        public override int Quantum => 1024;

        public void Dispose() => _out?.Dispose();

        /// <summary>
        /// Returns false while the current handle is still alive. Once that handle has been
        /// disposed, the output is dropped and the format is rebuilt from the new handle, so the
        /// next OnStart creates a new WasapiOut. The caller treats true as an output change.
        /// </summary>
        internal bool UpdateDevice(MMDevice device)
        {
            if (!_device!.IsDisposed) return false;

            _out?.Dispose();
            _out = null;

            InitDevice(device);
            return true;
        }

        /// <summary>
        /// Returns the milliseconds covered by frameSize samples at the system rate. For example,
        /// 1024 samples at 48000 Hz give 21.33, which rounds to 21.
        /// </summary>
        public int ComputeLatency(int frameSize)
        {
            return MathX.RoundToInt(((double)frameSize / system.SampleRate) * 1000);
        }

        private int ComputePlaybackLatency() => ComputeLatency(system.OutputFrameSize);
        private int ComputeRefreshLatency() => ComputeLatency(system.SimulationFrameSize);

        private void InitDevice(MMDevice device)
        {
            try
            {
                // Always requests 32-bit IEEE float at the device's rate and channel count, so
                // Read normally takes its direct float path.
                this._format = new WaveFormat(device.DeviceFormat.SampleRate, 32, device.DeviceFormat.Channels, AudioEncoding.IeeeFloat);
                _latency = ComputePlaybackLatency();
                _refreshLatency = ComputeRefreshLatency();

                _device = device;
                _deviceName = _device.ToString();
            }
            catch (Exception ex)
            {
                UniLog.Error("Exception initializing audio output driver:\n" + ex, false);
            }
        }

        /// <summary>
        /// Only a playing output is rebuilt here, because latency is a WasapiOut constructor
        /// argument. A stopped or missing output picks up the new values on its next OnStart.
        /// </summary>
        public override void FrameSizeChanged()
        {
            var newLatency = ComputePlaybackLatency();

            // recompute refresh latency, because the cycle time changes as well!
            var newRefereshLatency = ComputeRefreshLatency();

            if (newLatency == _latency && newRefereshLatency == _refreshLatency) return;

            _latency = newLatency;
            _refreshLatency = newRefereshLatency;
            UniLog.Log("Updated latency: " + _latency + ", Refresh: " + _refreshLatency);

            if (_out != null && _out.PlaybackState == PlaybackState.Playing)
            {
                _out.Stop();
                _out.Dispose();
                // This should force a reinitialization on next start
                _out = null;
                OnStart();
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            try
            {
                WaveFormat? format = _out?.ActualOutputFormat;
                if (format == null) return 0;

                // most often 32 bits because we initialize it with that
                if (format.BitsPerSample == 32)
                {
                    Span<byte> spanBuffer = buffer.AsSpan();
                    Span<float> floatBuffer = MemoryMarshal.Cast<byte, float>(spanBuffer.Slice(offset, count));
                    return ReadAuto(floatBuffer, format);
                }

                // On this path the audio is rendered into a temporary buffer with one float per
                // output sample and then converted. For 960 bytes of 16-bit stereo that is 480
                // floats. If 240 frames are read, ReadAuto returns 1920, dividing by 4 gives 480
                // samples, and multiplying by 2 gives 960 bytes.
                int floatCapacity = (count * 8 / format.BitsPerSample);
                Span<float> floatPlaybackBuffer = stackalloc float[floatCapacity];
                int written = ReadAuto(floatPlaybackBuffer, format);
                written /= 4; // bytes to sample

                written *= format.BitsPerSample / 8;
                switch (format.BitsPerSample)
                {
                case 8:
                    Span<sbyte> int8Buffer = MemoryMarshal.Cast<byte, sbyte>(buffer.AsSpan(offset, count));
                    for (int i = 0; i < int8Buffer.Length; i++)
                    {
                        // Scales to the integer range and clamps, so values beyond ±1 saturate
                        // instead of wrapping around.
                        int8Buffer[i] = (sbyte)MathX.Clamp((int)(floatPlaybackBuffer[i] * sbyte.MaxValue), sbyte.MinValue, sbyte.MaxValue);
                    }
                    break;

                case 16:
                    Span<short> int16Buffer = MemoryMarshal.Cast<byte, short>(buffer.AsSpan(offset, count));
                    for (int i = 0; i < int16Buffer.Length; i++)
                    {
                        int16Buffer[i] = (short)MathX.Clamp((int)(floatPlaybackBuffer[i] * short.MaxValue), short.MinValue, short.MaxValue);
                    }
                    break;

                default:
                    UniLog.Error($"Unsupported output format: {format}", true);
                    throw new NotImplementedException($"Unsupported output format: {format}");
                }

                return written;
            }
            catch (Exception ex)
            {
                UniLog.Error("Exception reading audio data:\n" + ex, false);
                throw;
            }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            try
            {
                WaveFormat? format = _out?.ActualOutputFormat;
                if (format == null) return 0;

                // ReadAuto counts bytes of float data, so dividing by 4 gives the number of floats
                // written.
                return ReadAuto(buffer.AsSpan().Slice(offset, count), format) / 4; // bytes to samples
            }
            catch (Exception ex)
            {
                UniLog.Error("Exception reading audio data:\n" + ex, false);
                throw;
            }
        }

        /// <summary>
        /// Reinterprets the flat float span as frames in the device's layout. read is a frame
        /// count, which becomes a byte count as frames × 4 × channels; for example, 100 frames of
        /// 5.1 give 2400 bytes.
        /// </summary>
        private int ReadAuto(Span<float> rawBuffer, WaveFormat format)
        {
            int read;
            switch (format.Channels)
            {
            case 1:
                read = ReadConvert(rawBuffer.AsMonoBuffer());
                break;
            case 2:
                // fast path
                read = Read(rawBuffer.AsStereoBuffer());
                break;
            case 4:
                read = ReadConvert(rawBuffer.AsQuadBuffer());
                break;
            case 6:
                read = ReadConvert(rawBuffer.AsSurround51Buffer());
                break;
            case 8:
                read = ReadConvert(rawBuffer.AsSurround71Buffer());
                break;
            default:
                // non-mainstream formats
                throw new Exception("Unsupported channel count: " + _format.Channels);
            }
            return read * 4 * format.Channels; // * channels to get bytes read;
        }

        /// <summary>
        /// Renders stereo into a stack buffer with the same frame count, copies it into the target
        /// layout and returns the stereo frame count.
        /// </summary>
        private int ReadConvert<S>(Span<S> buffer) where S : unmanaged, IAudioSample<S>
        {
            Span<StereoSample> stereoSamples = stackalloc StereoSample[buffer.Length];
            int read = Read(stereoSamples);
            stereoSamples.CopySamples(buffer);
            return read;
        }

        /// <summary>
        /// An empty device buffer at the start of an update counts as an underrun only while
        /// something is attached to RenderAudio. The timer runs from here until
        /// OnPlaybackUpdateEnd.
        /// </summary>
        private void PlaybackUpdateStarted(WasapiOut wasapi)
        {
            // If we have nothing to render, count it as a buffer underrun
            if (_out!.CurrentPadding == 0 && RenderAudio != null)
                BufferUnderruns++;

            playbackUpdateTimer.Restart();
        }

        private void OnPlaybackUpdateEnd(WasapiOut wasapi)
        {
            playbackUpdateTimer.Stop();
        }

        /// <summary>
        /// Builds the WasapiOut only when none exists, with this driver as its source. If that
        /// fails, the output is disposed and the method returns, so the next start tries again.
        /// Latency and refresh latency are applied on every start, because FrameSizeChanged may
        /// have updated them while the output was stopped.
        /// </summary>
        protected override void OnStart()
        {
            if (_out == null)
            {
                try
                {
                    _out = new WasapiOut(false, AudioClientShareMode.Shared, _latency, system.Engine.UniqueSessionID, true);
                    _out.Device = _device;
                    _out.ComputeLatency = _refreshLatency;
                    _out.AbortOnZeroData = false;
                    _out.Initialize(this);
                    _out.OnPlaybackUpdateBegin = PlaybackUpdateStarted;
                    _out.OnPlaybackUpdateEnd = OnPlaybackUpdateEnd;
                }
                catch (Exception ex)
                {
                    UniLog.Error("Exception initializing audio output:\n" + ex, true);
                    _out?.Dispose();
                    _out = null;
                    return;
                }
            }
            
            UniLog.Log($"Starting audio device: {_device} (Context: {CurrentContext})\nDevice format: {_device!.DeviceFormat}\nTarget format: {_format}\n" +
                $"ActualFormat: {_out.ActualOutputFormat}");

            _out.Latency = _latency;

            // Compute a reasonable latency for the refresh cycle
            _out.ComputeLatency = _refreshLatency;

            _out.Play();
        }

        /// <summary>
        /// Stops the output but keeps the WasapiOut, so the next OnStart reuses it. Only an output
        /// that is playing is stopped.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                UniLog.Log($"Stopping audio device: {_deviceName} (Context: {CurrentContext})");
                if (_out != null && _out.PlaybackState == PlaybackState.Playing)
                    _out.Stop();
            }
            catch (Exception ex)
            {
                UniLog.Error($"Exception stopping audio device (disposed: {_device?.IsDisposed}):\n{ex}", true);
            }
        }
    }
}
