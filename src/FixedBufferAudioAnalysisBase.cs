/*
 * Fills a buffer of BufferSize samples with audio read from the source each simulation frame. Each
 * full buffer goes to the abstract Process overload, and _written carries a partial fill over to
 * the next call.
 */
using Elements.Assets;
using Elements.Core;
using System;

namespace FenrefenEngine;

public abstract class FixedBufferAudioAnalysisBase : AudioAnalysisBase
{
    private int _written;

    private float[]? _buffer;

    protected abstract int BufferSize { get; }

    protected abstract void Process(Engine engine, ReadOnlySpan<float> buffer);

    protected override void Process(Engine engine, IWorldAudioDataSource source)
    {
        int bufferSize = BufferSize;
        // A size of zero or below calls Clear and reads no audio.
        if (bufferSize <= 0)
        {
            Clear();
            return;
        }
        // Resizing keeps the existing samples, and if the buffer shrank the fill count is clamped
        // to its new length.
        _buffer = _buffer.EnsureExactSize(bufferSize, keepData: true);
        if (_written > _buffer.Length)
        {
            _written = _buffer.Length;
        }
        // One simulation frame of samples is read into stack memory on each call.
        Span<MonoSample> span = stackalloc MonoSample[engine.AudioSystem.SimulationFrameSize];
        source.Read(span, engine.AudioSystem.Simulator);
        Span<MonoSample> bufferSamples = SampleHelper.AsMonoBuffer(_buffer.AsSpan());
        // For example, with a 2048-sample buffer, a 1024-sample frame and 1536 already written,
        // 512 samples complete the buffer. Process then runs, and the other 512 start the next
        // buffer.
        while (span.Length > 0)
        {
            int copyCount = _buffer.Length - _written;
            copyCount = MathX.Min(copyCount, span.Length);
            span[..copyCount].CopyTo(bufferSamples.Slice(_written, copyCount));
            _written += copyCount;
            span = span[copyCount..];
            if (_written == _buffer.Length)
            {
                Process(engine, _buffer);
                _written = 0;
            }
        }
    }
}
