/*
 * Records one AudioInput into an AudioX that encodes mono at the engine's audio sample rate.
 * StartRecording subscribes OnNewSamples to either the raw or the filtered sample event, which
 * also keeps the input active; StopRecording removes the handler from that same event.
 * FinishRecording stops if needed, detaches Audio and Input, finalizes the encode under the same
 * lock used when samples are added, and returns the AudioX.
 */
using System;
using Elements.Assets;

namespace FenrefenEngine;

public partial class AudioInputRecorder
{
    private Func<bool> _recordCheck;
    private bool _isRecording;
    private bool _recordingRaw;
    private float? _minStartThreshold;

    public AudioInput Input { get; private set; }
    public AudioX Audio { get; private set; }

    public AudioInputRecorder(AudioInput input, AudioEncodeSettings encodeSettings, Func<bool> recordCheck = null, float? minStartThreshold = null)
    {
        // Whatever rate and channel layout the caller set are replaced with the engine's sample
        // rate and mono.
        encodeSettings.SampleRate = input.Engine.AudioSystem.SampleRate;
        encodeSettings.Channels = ChannelConfiguration.Mono;
        Audio = new AudioX(encodeSettings, null);

        Input = input;

        _recordCheck = recordCheck;
        _minStartThreshold = minStartThreshold;
    }

    public void StartRecording(bool useRaw)
    {
        if (_isRecording)
            throw new InvalidOperationException("Already recording");

        if (useRaw)
            Input.NewRawSamples += OnNewSamples;
        else
            Input.NewFilteredSamples += OnNewSamples;
        // Remembered so StopRecording unsubscribes from the event that was joined.
        _recordingRaw = useRaw;

        _isRecording = true;
    }

    /// <summary>
    /// Appends the samples while the record check allows it; with a start threshold, nothing is
    /// kept until a sample first reaches it.
    /// </summary>
    private void OnNewSamples(ReadOnlySpan<StereoSample> buffer)
    {
        if (_recordCheck != null && !_recordCheck())
            return;
        if (_minStartThreshold.HasValue)
        {
            int start = 0;
            // Skips leading samples below the threshold; e.g. threshold 0.1 with amplitudes 0.02,
            // 0.05, 0.3 keeps from the third sample on, and a buffer with none above it is dropped
            // whole.
            while (start < buffer.Length && buffer[start].AbsoluteAmplitude < _minStartThreshold.Value)
                start++;
            if (start == buffer.Length)
                return;
            buffer = buffer.Slice(start);
            // Clearing the threshold means every later buffer is kept entire.
            _minStartThreshold = null;
        }
        // Read once into a local because FinishRecording sets Audio to null; a null value means
        // the recording has already been finished.
        AudioX audio = Audio;
        if (audio == null)
            return;
        lock (audio)
            audio.AddSamples(buffer);
    }

    public void StopRecording()
    {
        if (!_isRecording)
            throw new InvalidOperationException("Not recording");

        if (_recordingRaw)
            Input.NewRawSamples -= OnNewSamples;
        else
            Input.NewFilteredSamples -= OnNewSamples;
        _isRecording = false;
    }

    public AudioX FinishRecording()
    {
        if (_isRecording)
            StopRecording();
        AudioX audio = Audio;
        Audio = null;
        Input = null;
        lock (audio)
            audio.FinishEncode();
        _recordCheck = null;
        return audio;
    }
}
