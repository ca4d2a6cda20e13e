using Elements.Core;
using OpenLipSync.Inference;
using OpenLipSync.Inference.OVRCompat;
using System;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

/// <summary>
/// Provides a context for processing audio data to predict visemes using an OpenLipSync backend.
/// </summary>
/// <remarks>This class manages the lifecycle and configuration of the underlying OpenLipSync backend, enabling
/// audio analysis for lip-sync and facial animation scenarios. It must be initialized before use, and resources should
/// be released by calling <see cref="Dispose"/> when no longer needed. All audio analysis operations should be performed
/// after successful initialization, and exceptions may be thrown if configuration or analysis fails.</remarks>
public class OpenLipSyncContext : IDisposable
{
    /// <summary>
    /// Indicates whether the context has been successfully initialized.
    /// </summary>
    /// <remarks>Check this property before invoking operations that require the context to be in an initialized
    /// state. Calling methods on an uninitialized context may lead to undefined behavior or exceptions.</remarks>
    public bool IsInitialized { get; private set; } = false;

    OpenLipSyncBackend backend;

    private uint _context;

    /// <summary>
    /// Gets the current smoothing parameter applied to the data stream.
    /// </summary>
    /// <remarks>The smoothing value controls the degree to which data is averaged over time. The default value is
    /// -1, which typically indicates that the backend will apply its own default smoothing behavior. Valid values and
    /// their effects may depend on the specific backend and data source being used.</remarks>
    public float Smoothing { get; private set; } = -1;

    /// <summary>
    /// Initializes a new instance of the <see cref="OpenLipSyncContext"/> class using the specified sample rate and
    /// simulation frame size.
    /// </summary>
    /// <remarks>The constructor configures and initializes the underlying OpenLipSync backend using the provided
    /// parameters. If initialization fails, the context is marked as uninitialized and further use is not
    /// possible.</remarks>
    /// <param name="sampleRate">The audio sample rate, in samples per second, used for OpenLipSync processing. Must be a positive integer.</param>
    /// <param name="simulationFrameSize">The size, in samples, of each simulation frame to be processed. Must be a positive integer.</param>
    public OpenLipSyncContext(int sampleRate, int simulationFrameSize)
    {
        // Initialisation runs in two stages: the backend first, then a context. A failure at
        // either stage leaves IsInitialized false.
        backend = new OpenLipSyncBackend();
        backend.DefaultModelPath = "RuntimeData/OpenLipSync/model.onnx";
        var result = backend.Initialize(sampleRate, simulationFrameSize);

        UniLog.Log($"OpenLipSync init {sampleRate} Hz (buffer length: {simulationFrameSize}) result: {result}");
        IsInitialized = result == global::OpenLipSync.Inference.OVRCompat.Result.Success;

        if (!IsInitialized)
        {
            return;
        }

        // On failure _context may stay 0. Update uses a zero context to mean "store the smoothing
        // only".
        result = backend.CreateContext(ref _context, ContextProviders.Enhanced_with_Laughter, sampleRate, true);
        if (result != global::OpenLipSync.Inference.OVRCompat.Result.Success)
        {
            UniLog.Log($"Failed to create context for OpenLipSync: {result}");
            IsInitialized = false;
            return;
        }
    }

    /// <summary>
    /// Updates the smoothing level applied to subsequent processing steps.
    /// </summary>
    /// <remarks>If the provided value differs from the current smoothing level, the new value is applied and
    /// used for future processing. No changes occur if the value is unchanged.</remarks>
    /// <param name="smoothing">A value between 0.0 and 1.0 that specifies the desired smoothing level. Higher values result in greater
    /// smoothing; lower values result in less smoothing.</param>
    public void Update(float smoothing)
    {
        // No change.
        if (Math.Abs(smoothing - Smoothing) < 1e-06f)
        {
            return;
        }

        Smoothing = smoothing;
        // The context hasn't been created, so the value is only stored.
        if (_context == 0)
        {
            return;
        }

        // The backend takes a whole percentage. For example, 0.374 becomes 37, and values outside
        // 0 to 1 are clamped to 0 or 100.
        var clampedSmoothing = MathX.Clamp(MathX.RoundToInt(Smoothing * 100), 0, 100);
        backend.SendSignal(_context, Signals.VisemeSmoothing, clampedSmoothing);
    }

    /// <summary>
    /// Analyzes a segment of audio data and populates an array with the resulting facial action unit weights.
    /// </summary>
    /// <remarks>If <paramref name="analysis"/> is longer than 15 elements, the element at index 15 is set to the laughter
    /// score. If the analysis engine is not initialized, the output array is cleared and zero values are assigned.</remarks>
    /// <param name="audioData">A read-only span of floating-point numbers representing normalized audio samples to be analyzed. Cannot be
    /// empty.</param>
    /// <param name="analysis">An array that receives the computed facial action unit weights. Up to the first 15 elements are populated with
    /// action unit weights; if the array is longer, the element at index 15 is set to the laughter score.</param>
    /// <exception cref="ArgumentNullException">Thrown if <paramref name="analysis"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentException">Thrown if <paramref name="audioData"/> is empty.</exception>
    public void Analyze(ReadOnlySpan<float> audioData, float[] analysis)
    {
        if (analysis == null)
        {
            throw new ArgumentNullException(nameof(analysis));
        }

        if (audioData.IsEmpty)
        {
            throw new ArgumentException("Is empty", nameof(audioData));
        }

        // An uninitialized context yields all-zero weights rather than throwing, so callers see a
        // closed mouth.
        if (!IsInitialized)
        {
            Array.Clear(analysis);
            return;
        }

        // _frame is reused across calls. Analyze is therefore not safe to call from several
        // threads at once on one instance.
        backend.ProcessFrameFloat(_context, audioData, false, ref _frame);

        // At most 15 viseme weights are copied. A shorter array receives only its own length.
        var count = Math.Min(15, analysis.Length);

        for (var i = 0; i < count; i++)
        {
            analysis[i] = _frame.Visemes[i];
        }

        if (analysis.Length <= 15)
        {
            return;
        }

        analysis[15] = _frame.laughterScore;
    }

    private Frame _frame = new Frame();

    /// <summary>
    /// The backend is shut down on every call, whether or not initialisation succeeded.
    /// </summary>
    public void Dispose()
    {
        backend.Shutdown();
    }
}
