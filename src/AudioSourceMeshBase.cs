/*
 * Keeps a rolling window of audio from a world audio source for mesh sources to draw. Registering
 * in OnAwake makes the update manager call InternalRunAudioUpdate. That call reads one simulation
 * frame into a scratch buffer, or silence when no source is set. It then pushes the frame into a
 * circular buffer sized to HistoryLength seconds while holding _lock. Derived classes read _buffer
 * under that same lock.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

#pragma warning disable CS1591

namespace FenrefenEngine;

public abstract class AudioSourceMeshBase<S> : RectMeshSource, IAudioUpdatable where S : unmanaged, IAudioSample<S>
{
    public readonly SyncRef<IWorldAudioDataSource> Source;

    [Range(0.01f, 1f, "0.00")]
    public readonly Sync<float> HistoryLength;

    /// <summary>
    /// Null until the first audio update, and replaced with an empty buffer whenever the wanted
    /// length changes.
    /// </summary>
    protected CircularAudioBuffer<S>? _buffer;
    protected object _lock = new object();

    protected override void OnAwake()
    {
        base.OnAwake();

        HistoryLength.Value = 0.025f;

        World.UpdateManager.RegisterForAudioUpdates(this);
    }

    protected override void OnDispose()
    {
        World.UpdateManager.UnregisterFromAudioUpdates(this);

        base.OnDispose();
    }

    /// <summary>
    /// Static, so one scratch buffer is shared by every instance with the same sample type S.
    /// </summary>
    private static S[]? _readBuffer = null;
    private Line2D? _line;

    public override void ClearMeshData()
    {
        _line = null;
    }

    public override void GeometryCleared()
    {
        if (_line != null)
        {
            _line.VertexStartIndex = -1;
            _line.TriangleStartIndex = -1;
        }
    }

    public void InternalRunAudioUpdate()
    {
        Engine? engine = World?.Engine;

        if (IsDisposed || engine == null)
            return;

        var source = Source.Target;
        var bufferSize = engine.AudioSystem.SimulationFrameSize;
        // Sized exactly to one simulation frame on every call.
        _readBuffer = _readBuffer.EnsureExactSize(bufferSize, false, false);
        Span<S> readBuffer = _readBuffer.AsSpan();

        if (source != null)
        {
            source.Read<S>(readBuffer, Audio.Simulator);
        }
        else
        {
            readBuffer.Fill(default);
        }

        lock (_lock)
        {
            float history = MathX.Clamp(HistoryLength.Value, 0.01f, 1f);
            // History is clamped to 0.01..1 seconds. For example, 0.025 s at 48000 Hz gives 1200
            // samples.
            int bufferLength = MathX.CeilToInt(history * engine.AudioSystem.SampleRate);

            if (_buffer == null || _buffer.Length != bufferLength)
            {
                // Changing the length discards the stored history and starts a new buffer.
                _buffer = new CircularAudioBuffer<S>(bufferLength, null);
            }

            _buffer.Put(readBuffer);
        }

        SyncMemberChanged(this);
    }

    public void InternalRunAudioConfigurationChanged()
    {
    }
}
