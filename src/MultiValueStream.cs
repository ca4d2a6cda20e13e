/*
 * Streams a fixed-length array of values whose length is the synchronized Count. Callers read and
 * write single elements through the indexer, which works on the frame array; that array is rebuilt
 * whenever its length no longer matches Count. Decoding either writes straight into the frame or,
 * for interpolated streams, appends to a flat buffer that holds consecutive frames back to back.
 * SetPoint blends the first two buffered frames into the frame, and FlushFrames and RemoveFrames
 * trim whole frames from the front.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
namespace FenrefenEngine;

public class MultiValueStream<T> : ValueStreamBase<T>
{
    /// <summary>
    /// Number of values per frame; negative values are rejected, and any change makes the next
    /// frame access rebuild the frame array.
    /// </summary>
    protected readonly Sync<int> _count;

    /// <summary>
    /// Decoded values buffered frame after frame, each frame taking frame.Length consecutive
    /// entries; created on the first interpolated decode.
    /// </summary>
    private List<T> dataPoints;

    private T[] frame;

    public int Count
    {
        get
        {
            return _count.Value;
        }
        set
        {
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            _count.Value = value;
        }
    }

    public T this[int index]
    {
        get
        {
            EnscureCorrectFrameSize();
            return frame[index];
        }
        set
        {
            CheckOwnership(true);
            EnscureCorrectFrameSize();
            frame[index] = value;
        }
    }

    protected override int? FrameCount => frame?.Length;

    protected override void SetPoint(float lerp)
    {
        // At or below zero the first buffered frame is copied as is; otherwise element j blends
        // the first frame with the second, so with Count 3, element 1 mixes entries 1 and 4.
        if (lerp <= 0f)
        {
            for (int i = 0; i < frame.Length; i++)
            {
                frame[i] = dataPoints[i];
            }
        }
        else
        {
            for (int j = 0; j < frame.Length; j++)
            {
                frame[j] = Interpolate(dataPoints[j], dataPoints[j + frame.Length], lerp);
            }
        }
    }

    protected override void FlushFrames()
    {
        // Keeps only the newest frame.Length entries: with 3 values per frame and 7 buffered, the
        // first 4 are dropped.
        if (dataPoints != null && frame != null && dataPoints.Count > frame.Length)
        {
            dataPoints.RemoveRange(0, dataPoints.Count - frame.Length);
        }
    }

    protected override void RemoveFrames(int count)
    {
        // Drops whole frames from the front, count times the frame length in entries.
        dataPoints.RemoveRange(0, count * frame.Length);
    }

    protected override void EncodeFrame(BitBinaryWriterX writer)
    {
        EnscureCorrectFrameSize();
        // Each element is written in turn; quantized values share the full-frame range and bit
        // width.
        switch (Encoding)
        {
            case ValueEncoding.Full:
                {
                    for (int j = 0; j < frame.Length; j++)
                    {
                        Coder<T>.Encode(frame[j], writer);
                    }
                    break;
                }
            case ValueEncoding.Quantized:
                {
                    for (int i = 0; i < frame.Length; i++)
                    {
                        Coder<T>.EncodeQuantized(frame[i], FullFrameMin, FullFrameMax, (int)FullFrameBits, writer);
                    }
                    break;
                }
        }
    }

    protected override void DecodeFrame(BitBinaryReaderX reader, StreamMessage message, bool discard)
    {
        EnscureCorrectFrameSize();
        // Interpolated streams buffer decoded values instead of placing them in the frame at once.
        bool buffer = IsInterpolated;
        if (buffer && dataPoints == null)
        {
            dataPoints = new List<T>();
        }
        for (int index = 0; index < frame.Length; index++)
        {
            T decodedValue = Encoding switch
            {
                ValueEncoding.Full => Coder<T>.Decode(reader), 
                ValueEncoding.Quantized => Coder<T>.DecodeQuantized(FullFrameMin, FullFrameMax, (int)FullFrameBits, reader), 
                _ => default(T), 
            };
            // Discarded frames are still read, so the reader moves past their bits, but nothing is
            // stored.
            if (!discard)
            {
                if (buffer)
                {
                    dataPoints.Add(decodedValue);
                }
                else
                {
                    frame[index] = decodedValue;
                }
            }
        }
    }

    private void EnscureCorrectFrameSize()
    {
        // A length change resets every element to the coder's default and clears the stream's time
        // points.
        if (frame == null || frame.Length != Count)
        {
            frame = new T[Count];
            T @default = Coder<T>.Default;
            for (int i = 0; i < frame.Length; i++)
            {
                frame[i] = @default;
            }
            ClearTimePoints();
        }
    }
}
