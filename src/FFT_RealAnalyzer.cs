/*
 * Runs an FFT over fixed-size blocks of mono audio. The base class fills each block, and Process
 * copies it into a complex buffer and queues Analyze on the engine's work processor. Analyze
 * windows and transforms the buffer, then writes the chosen format and length into _analyzedData.
 * The next common update publishes that array to the FFT output once. _analysisRunning drops new
 * blocks while an analysis is pending, and _analysisReady passes each finished result to the
 * update.
 */
using Aelian.FFT;
using Elements.Core;
using Elements.Data;
using SoundFlow.Utils;
using System;
using System.Collections.Concurrent;
using System.Numerics;
using System.Threading;

namespace FenrefenEngine;

[Category(new string[] { "Media/Utility" })]
public class FFT_RealAnalyzer : FixedBufferAudioAnalysisBase
{
    // Hamming windows are cached by length and shared by every analyzer, so each size is computed
    // once.
    static ConcurrentDictionary<int, float[]> _hammingWindows = new();

    public readonly Sync<FFT_WindowSize> WindowSize;

    public readonly Sync<FFT_WindowFilter> WindowFilter;

    public readonly Sync<OutputValuesFormat> OutputFormat;

    public readonly Sync<OutputValuesLength> OutputLength;

    public readonly RawArray<float> FFT;

    public readonly Sync<bool> NormalizeOutput;

    private AlignedSignalData? _signalData;

    private bool _analysisRunning;

    private float[]? _analyzedData;

    private bool _analysisReady;

    public override int Version => 1;

    // The window size enum's numeric value is used directly as the sample count. An undefined
    // value returns 0, which makes the base class call Clear instead of buffering.
    protected override int BufferSize
    {
        get
        {
            FFT_WindowSize windowSize = WindowSize.Value;
            if (!EnumsNET.Enums.IsDefined(windowSize))
            {
                return 0;
            }
            return (int)windowSize;
        }
    }

    public enum OutputValuesFormat
    {
        Magnitude,
        Interweaved,
        RealOnly,
        ImaginaryOnly
    }

    // Each value is the divisor applied to the number of transform bins that are kept.
    public enum OutputValuesLength
    {
        Full = 1,
        Half = 2,
        Quarter = 4,
        Eighth = 8
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        WindowSize.Value = FFT_WindowSize.FFT_2048;
        NormalizeOutput.Value = true;
        WindowFilter.Value = FFT_WindowFilter.Hamming;
        OutputLength.Value = OutputValuesLength.Half;
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        // The compare-exchange clears the ready flag and continues only if it was set, so each
        // result is published once.
        if (!Interlocked.CompareExchange(ref _analysisReady, value: false, comparand: true))
        {
            return;
        }
        // Null or empty data, as left by Clear or a zero-length output, clears the FFT array.
        if ((_analyzedData?.Length ?? 0) == 0)
        {
            FFT.Clear();
        }
        else
        {
            FFT.SetFrom(_analyzedData);
        }
    }

    protected override void OnDisabled()
    {
        base.OnDisabled();
        FFT.Clear();
    }

    protected override void Clear()
    {
        _analysisRunning = false;
        _analyzedData = null;
        _analysisReady = true;
    }

    protected override void Process(Engine engine, ReadOnlySpan<float> buffer)
    {
        // A block that arrives while the previous analysis is still queued or running is dropped.
        if (_analysisRunning)
        {
            return;
        }
        _analysisRunning = true;
        // The aligned buffer is reallocated only when the block size changes, and the old one is
        // disposed first.
        if (_signalData == null || _signalData.ComplexLength != buffer.Length)
        {
            DisposeSignalData();
            _signalData = AlignedSignalData.AllocateFromComplexSize(buffer.Length);
        }
        Span<Complex> span = _signalData.AsComplex();
        for (int i = 0; i < buffer.Length; i++)
        {
            // Each real sample becomes a complex value with a zero imaginary part.
            span[i] = buffer[i];
        }
        engine.WorkProcessor.Enqueue(Analyze);
    }

    private void Analyze()
    {
        if (_signalData == null)
        {
            return;
        }
        Span<Complex> span = _signalData.AsComplex();
        FFT_WindowFilter value = WindowFilter.Value;
        float[]? window = null;
        if (value == FFT_WindowFilter.Hamming)
        {
            window = _hammingWindows.GetOrAdd(span.Length, SoundFlow.Utils.MathHelper.HammingWindow);
        }
        else if (value != FFT_WindowFilter.None)
        {
            span.Fill(default(Complex));
        }
        if (window != null)
        {
            for (int i = 0; i < span.Length; i++)
            {
                // The window scales the real part, and the imaginary part stays zero.
                span[i] = new Complex(span[i].Real * (double)window[i], 0.0);
            }
        }
        FastFourierTransform.RealFFT(span, true);
        OutputValuesFormat format = OutputFormat.Value;
        OutputValuesLength outputLength = OutputLength.Value;
        // length keeps the full transform size for normalization. outputCount is the output count: doubled
        // for interleaved pairs, then divided by the length divisor. For example, 2048 interleaved
        // at Half gives 2048.
        int length = span.Length;
        int outputCount = span.Length;
        if (format == OutputValuesFormat.Interweaved)
        {
            outputCount *= 2;
        }
        if (!EnumsNET.Enums.IsDefined(outputLength))
        {
            outputCount = 0;
        }
        else
        {
            outputCount /= (int)outputLength;
        }
        _analyzedData = _analyzedData.EnsureExactSize(outputCount, keepData: false);
        // If no array comes back, the result is marked ready with null data, so the next update
        // clears the FFT output.
        if (_analyzedData == null)
        {
            _analysisReady = true;
            _analysisRunning = false;
            return;
        }
        if (outputLength != OutputValuesLength.Full)
        {
            // Only the leading bins are kept. For example, 2048 bins at Quarter keep 512, which
            // fills 512 magnitudes or 1024 interleaved values.
            span = span[..(span.Length / (int)outputLength)];
        }
        switch (format)
        {
            case OutputValuesFormat.Magnitude:
                {
                    for (int l = 0; l < span.Length; l++)
                    {
                        _analyzedData[l] = (float)span[l].Magnitude;
                    }
                    break;
                }
            case OutputValuesFormat.Interweaved:
                {
                    for (int j = 0; j < span.Length; j++)
                    {
                        // Bin j fills slots 2j and 2j+1, holding its real and imaginary parts.
                        int index = j << 1;
                        _analyzedData[index] = (float)span[j].Real;
                        _analyzedData[index + 1] = (float)span[j].Imaginary;
                    }
                    break;
                }
            case OutputValuesFormat.RealOnly:
                {
                    for (int n = 0; n < span.Length; n++)
                    {
                        _analyzedData[n] = (float)span[n].Real;
                    }
                    break;
                }
            case OutputValuesFormat.ImaginaryOnly:
                {
                    for (int m = 0; m < span.Length; m++)
                    {
                        _analyzedData[m] = (float)span[m].Imaginary;
                    }
                    break;
                }
        }
        if (NormalizeOutput.Value)
        {
            // The scale uses the full transform length even when bins were trimmed, so a
            // 2048-sample window multiplies every output by 1/2048.
            float scale = 1f / (float)length;
            for (int i = 0; i < _analyzedData.Length; i++)
            {
                _analyzedData[i] *= scale;
            }
        }
        // The flags are set only after the array is filled, so the update never copies a
        // half-written result.
        _analysisReady = true;
        _analysisRunning = false;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Data saved at version 0 gets Interweaved format and Half length once loading finishes.
        if (control.GetTypeVersion(GetType()) == 0)
        {
            control.OnLoaded(this, delegate
            {
                OutputFormat.Value = OutputValuesFormat.Interweaved;
                OutputLength.Value = OutputValuesLength.Half;
            });
        }
    }

    private void DisposeSignalData()
    {
        // Swapping the field to null lets only one caller dispose the buffer, and makes any later
        // Analyze return early.
        Interlocked.Exchange(ref _signalData, null)?.Dispose();
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        // Releasing the signal buffer is scheduled through the audio system as a pre-render task
        // instead of being done inline.
        Engine.AudioSystem.SchedulePreRenderTask(DisposeSignalData);
    }
}
