/*
 * Takes interleaved audio samples that arrive as byte messages on an interprocess queue and feeds
 * them to the audio simulator. Create picks a sample type from the channel count. PrepareNextFrame
 * runs as a pre-render parallel task of the simulator: it fixes the frame's read position, drains
 * queued messages into a circular buffer and sometimes skips backlog. AudioRead copies from that
 * position and records where the next frame starts. Dispose only sets a flag; the next
 * PrepareNextFrame releases the subscriber and unregisters itself.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Awwdio;
using Cloudtoid.Interprocess;
using Elements.Assets;

namespace FenrefenEngine;

public abstract class VideoTextureAudioReader : IDisposable
{
    public abstract string QueueName { get; }
    public abstract int QueueCapacity { get; }
    public abstract int SampleRate { get; }
    public abstract void AudioRead<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>;
    public abstract void Dispose();

    /// <summary>
    /// Channel counts 1, 2, 4, 6 and 8 map to mono through 7.1 sample types; any other count throws
    /// NotSupportedException.
    /// </summary>
    public static VideoTextureAudioReader Create(string queueName, int channelCount, int sampleRate, AudioSimulator simulator)
    {
        return channelCount switch
        {
            1 => new VideoTextureAudioReader<MonoSample>(queueName, sampleRate, simulator),
            2 => new VideoTextureAudioReader<StereoSample>(queueName, sampleRate, simulator),
            4 => new VideoTextureAudioReader<QuadSample>(queueName, sampleRate, simulator),
            6 => new VideoTextureAudioReader<Surround51Sample>(queueName, sampleRate, simulator),
            8 => new VideoTextureAudioReader<Surround71Sample>(queueName, sampleRate, simulator),
            _ => throw new NotSupportedException($"Unsupported number of channels {channelCount}"),
        };
    }
}

public partial class VideoTextureAudioReader<T> : VideoTextureAudioReader where T : unmanaged, IAudioSample<T>
{
    public const int SAMPLES_CAPACITY = 16384;

    private string _queueName;
    private int _sampleRate;
    private int _capacity;

    private ISubscriber? _subscriber;

    private CircularBufferWriteState<T> _writeState;
    private CircularAudioBuffer<StereoSample> _audioReadBuffer;
    private Memory<byte> _readBuffer;

    /// <summary>
    /// AudioRead reads from currentReadPosition and stores its end in nextReadPosition, which
    /// PrepareNextFrame adopts at the next frame, so a frame that reads nothing leaves the position
    /// in place.
    /// </summary>
    private long currentReadPosition;
    private long nextReadPosition;
    private double writeRate;

    private int lastFrameIndex;
    /// <summary>
    /// Window of available-sample counts from recent frames; once full, its minimum is backlog that
    /// went unconsumed in every one of those frames.
    /// </summary>
    private int sampleCountFloorIndex;
    private int[] sampleCountFloorData;
    private T[] trimFadeData;

    private bool trimmed;
    private bool dispose;

    public override string QueueName => _queueName;
    public override int SampleRate => _sampleRate;
    public override int QueueCapacity => _capacity;

    private void PrepareNextFrame(AudioSimulator simulator)
    {
        if (dispose)
        {
            _subscriber.Dispose();
            _subscriber = null;
            simulator.UnregisterPreRenderParallelTask(PrepareNextFrame);
            return;
        }

        trimmed = false;

        currentReadPosition = nextReadPosition;
        lastFrameIndex = simulator.AudioFrameIndex;

        int samples = _audioReadBuffer.AvailableSamples(currentReadPosition);
        sampleCountFloorData[sampleCountFloorIndex++] = samples;

        // After a full window, if even the smallest backlog exceeds one frame, that many samples
        // are skipped. For example, counts 3000, 2500 and 2800 with a frame size of 1024 give a
        // minimum of 2500, so the read position moves 2500 ahead.
        if (sampleCountFloorIndex == sampleCountFloorData.Length)
        {
            sampleCountFloorIndex = 0;
            int min = sampleCountFloorData.Min();

            if (min > simulator.FrameSize)
            {
                // Samples at the old position are saved first so AudioRead can crossfade from them
                // into the new position.
                long tempReadPosition = currentReadPosition;
                _audioReadBuffer.Read(trimFadeData.AsSpan(), ref tempReadPosition, 1);
                trimmed = true;

                currentReadPosition += min;
                Array.Clear(sampleCountFloorData);
            }
        }

        // Each dequeued message is reinterpreted in place as T samples and written into the
        // circular buffer at writeRate.
        while (_subscriber.TryDequeue(_readBuffer, default, out ReadOnlyMemory<byte> message))
        {
            var span = MemoryMarshal.Cast<byte, T>(message.Span);
            _audioReadBuffer.Put(span, ref _writeState, writeRate);
        }
    }

    public override void AudioRead<S>(Span<S> buffer, AudioSimulator simulator)
    {
        long tempReadPosition = currentReadPosition;

        int requested = buffer.Length;
        int available = _audioReadBuffer.AvailableSamples(tempReadPosition);

        // With too few samples the frame is silenced and nextReadPosition is not updated, so the
        // same data is tried again next frame.
        if (available < requested)
        {
            buffer.Clear();
            return;
        }

        _audioReadBuffer.Read(buffer, ref tempReadPosition, 1);

        // Blends linearly from the pre-skip samples into the new ones over trimFadeData.Length
        // samples, with the weight step * i rising from 0 toward 1.
        if (trimmed)
        {
            Span<S> trimmedData = stackalloc S[trimFadeData.Length];
            SampleHelper.CopySamples<T, S>(trimFadeData.AsSpan(), trimmedData);

            float step = 1f / trimmedData.Length;

            for (int i = 0; i < trimmedData.Length; i++)
            {
                buffer[i] = trimmedData[i].LerpTo(buffer[i], step * i);
            }
        }

        nextReadPosition = tempReadPosition;
    }

    public override void Dispose()
    {
        dispose = true;
    }
}
