/*
 * Buffers audio samples of type S in a circular buffer. Writers fill it through Write and
 * audio-system readers drain it through Read, and both hold _lock and rebuild the buffer first if
 * the configured size changed. Read holds back output until MinimumBufferDelay worth of samples
 * has built up. It then plays continuously while data keeps up, zero-filling and counting
 * shortfalls, and goes back to waiting after an underrun. Read, write and codec rates are averaged
 * over windows of at least ten seconds, and BuildInspectorUI shows them alongside graphs of buffer
 * fill, misses and packet loss.
 */
using System;
using System.Linq;
using Awwdio;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract class AudioStream<S> : Stream, IStream, IAudioStream, IWorldAudioDataSource, IWorldElement, IWorker, IDestroyable, ICustomInspector
	where S : unmanaged, IAudioSample<S>
{
	/// <summary>
	/// Default for BufferSize, set in OnInit; TargetBufferSize clamps the live value to
	/// 2048..192000.
	/// </summary>
	private const int BUFFER_SIZE = 12000;

	/// <summary>
	/// Replaced rather than resized by EnsureAudioBuffer whenever its Length differs from
	/// TargetBufferSize.
	/// </summary>
	protected CircularAudioBuffer<S> audioBuffer;

	/// <summary>
	/// Guards audioBuffer and the read-position fields shared by Write and Read.
	/// </summary>
	protected readonly object _lock = new();

	/// <summary>
	/// Position that every Read call in the current DSP tick starts from, so several readers in one
	/// tick get the same samples.
	/// </summary>
	private long currentReadPosition;
	/// <summary>
	/// Where the next tick's reads begin; only the first Read of a tick commits it.
	/// </summary>
	private long nextReadPosition;
	private int _lastReadSamples;
	/// <summary>
	/// True once playback has started; while false, Read waits for the minimum delay to fill before
	/// consuming anything.
	/// </summary>
	private bool _activeReading;
	/// <summary>
	/// Running total of zero-filled samples: each short read adds its shortfall, and an underrun of
	/// an active stream adds a whole buffer length.
	/// </summary>
	private int _missedSamples;
	/// <summary>
	/// Starts at -1 so the first Read sees a changed DSP time and treats it as a new tick.
	/// </summary>
	private double _lastAudioTime = -1.0;
	private DateTime _lastWriteSampleAverageTime;
	/// <summary>
	/// -1 means timing has not started, so UpdateSampleCount stamps the start time on first use;
	/// the read and codec accumulators work the same way.
	/// </summary>
	private long _writeSampleCountAccumulator = -1L;
	private double _averageWriteSamplesPerSecond;
	private DateTime _lastReadSampleAverageTime;
	private long _readSampleCountAccumulator = -1L;
	private double _averageReadSamplesPerSecond;
	private DateTime _lastCodecSampleAverageTime;
	private long _codecSampleCountAccumulator = -1L;
	private double _averageCodecSamplesPerSecond;

	/// <summary>
	/// Seconds of audio that must be buffered before playback starts or resumes after an underrun;
	/// OnInit sets it to 0.05.
	/// </summary>
	public readonly Sync<float> MinimumBufferDelay;

	public readonly Sync<int> BufferSize;

	protected float OutputSampleRate { get; private set; }

	public int Samples => audioBuffer.AvailableSamples(0);
	public int UnreadSamples => audioBuffer.AvailableSamples(nextReadPosition);
	public int MissedSamples => _missedSamples;
	public int CurrentBufferSize => audioBuffer.Length;
	public long GlobalIndex => audioBuffer.GlobalIndex;

	public double AverageReadSamplesPerSecond => _averageReadSamplesPerSecond;
	public double AverageWriteSamplesPerSecond => _averageWriteSamplesPerSecond;
	public double AverageCodecSamplesPerSecond => _averageCodecSamplesPerSecond;
	public override bool HasValidData => Samples > 0f;
	public override uint Period => 0;
	public override uint Phase => 0;

	public int ChannelCount => SampleHelper.GetSampleChannelCount(typeof(S));

	public bool IsActive => !User.IsAudioLocallyBlocked;

	/// <summary>
	/// Example: BufferSize 500 gives 2048, 250000 gives 192000, and 12000 stays 12000.
	/// </summary>
	public int TargetBufferSize => MathX.Clamp(BufferSize.Value, 1024 * 2, 192000);

	/// <summary>
	/// Lets a subclass replace the span before it is put into the buffer; OnWrite then receives the
	/// replaced span.
	/// </summary>
	protected virtual void BeforeWrite<T>(ref ReadOnlySpan<T> samples) where T : unmanaged, IAudioSample<T> { }
	protected virtual void OnWrite<T>(ReadOnlySpan<T> samples) where T : unmanaged, IAudioSample<T> { }

	public void Write<T>(ReadOnlySpan<T> samples, ref CircularBufferWriteState<T> state) where T : unmanaged, IAudioSample<T>
	{
		if (samples.Length == 0) return;

		// Counted before the lock and before BeforeWrite, so the write rate reflects the incoming
		// length.
		UpdateWriteSampleCount(samples.Length);
		// although we don't think about it much, we can exceed over one second of buffering
		// remote can lose a bunch of packets over a period, e.g. 30 seconds, then they start showing up in batch causing the buffer to grow
		// so we have to expect to accommodate.
		lock (_lock)
		{
			// Rebuilding here makes a BufferSize change take effect on the next write.
			EnsureAudioBuffer();

			BeforeWrite(ref samples);
			audioBuffer.Put(samples, ref state);

			OnWrite(samples);
		}
	}

	/// <summary>
	/// Creates the buffer on first use and rebuilds it when TargetBufferSize changes, passing the
	/// previous buffer to the new one's constructor.
	/// </summary>
	private void EnsureAudioBuffer()
	{
		// handle user changing their buffer size
		if (audioBuffer == null || audioBuffer.Length != TargetBufferSize)
		{
			audioBuffer = new CircularAudioBuffer<S>(TargetBufferSize, audioBuffer);
		}
	}

	public bool IsDestroyed => IsRemoved;

	public event Action<IDestroyable> Destroyed;

	/// <summary>
	/// Removes the stream from its user.
	/// </summary>
	public void Destroy() => User?.RemoveStream(this);

	/// <summary>
	/// Raises Destroyed before the base disposal runs.
	/// </summary>
	protected override void OnDispose()
	{
		Destroyed?.Invoke(this);
		base.OnDispose();
	}

    /// <summary>
    /// Sets the defaults and reads the output sample rate once; Read derives the minimum delay in
    /// samples from this stored rate on every call.
    /// </summary>
    protected override void OnInit()
    {
		MinimumBufferDelay.Value = 0.05f;
		BufferSize.Value = BUFFER_SIZE;

		OutputSampleRate = Engine.AudioSystem.SampleRate;

		EnsureAudioBuffer();
	}

	/// <summary>
	/// Fills buffer for one reader. When the stream is disposed, has no engine or the user's audio
	/// is locally blocked, it returns silence without touching positions or counters.
	/// </summary>
	public void Read<T>(Span<T> buffer, AudioSimulator simulator) where T : unmanaged, IAudioSample<T>
	{
		var engine = Engine;
		if (IsDisposed || engine is null || User.IsAudioLocallyBlocked)
		{
			buffer.Fill(default);
			return;
		}

		lock (_lock)
		{
			EnsureAudioBuffer();

			var audioTime = engine.AudioSystem.DSPTime;
			// Example: 48000 Hz output with a 0.05 s delay gives 2400 samples.
			var minimumBufferDelaySamples = MathX.RoundToInt(OutputSampleRate * MinimumBufferDelay.Value);

			// A changed DSP time marks a new tick: the read rate is counted once, and reads
			// restart from where the previous tick ended.
			bool newTick = _lastAudioTime != audioTime;
			_lastAudioTime = audioTime;

			// since someone might be reading us multiple times this cycle, we have to track individual read positions
			// later on we set it to the next position
			if (newTick)
			{
				UpdateReadSampleCount(buffer.Length);

				currentReadPosition = nextReadPosition;
			}

			// A local copy, so a repeated read in the same tick never moves currentReadPosition.
			var inputTemp = currentReadPosition;
			 
			var bufferReadRequest = buffer.Length;		// makes sure at least desiredBuffering samples are in the buffer
			// While waiting to start, Read demands at least the minimum delay. Example: with a
			// 1024-sample buffer and a 2400-sample delay, nothing plays until 2400 samples are
			// available.
			if (!_activeReading)
			{
				bufferReadRequest = MathX.Max(bufferReadRequest, minimumBufferDelaySamples);
			}

			var availableSampleCount = audioBuffer.AvailableSamples(inputTemp);

			// An active stream reads whatever is available, even if short; an idle one reads only
			// once the full request is met.
			if (_activeReading || availableSampleCount >= bufferReadRequest)
			{
				// Read advances inputTemp by ref and returns how many samples it copied.
				var read = audioBuffer.Read(buffer, ref inputTemp);

				// fill the rest of the buffer with zeros in case read is less than
				// AudioSystem.BufferSize
				var remainingBuffer = buffer.Slice(read);
				remainingBuffer.Fill(default(T));
				// Example: buffer 1024 with 700 read leaves 324 zeros, and 324 is added to the
				// missed total.
				_missedSamples += (buffer.Length - read);
				_lastReadSamples = read;

				if (newTick)
				{
					// Only the first reader of a tick commits the advanced position.
					nextReadPosition = inputTemp;
				}
			}
			else
			{
				// otherwise, fill buffer with pure silence and let the buffer accumulate some data
				buffer.Fill(default(T));
			}

			// Uses the count taken before reading, so an active stream that just read a short
			// block also drops to idle here and must refill to the minimum delay before playing
			// again.
			if (availableSampleCount < bufferReadRequest)
			{
				World.AudioStreamUnderrun();
				if (_activeReading)
				{
					_missedSamples += buffer.Length;
				}
				_activeReading = false;
			}
			else
			{
				_activeReading = true;
			}
		}
	}

	/// <summary>
	/// Adds the standard worker inspector, then an AudioStreamMetadata component pointing at this
	/// stream, which supplies the fields shown as localized text and graphed below.
	/// </summary>
	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);

		var streamData = ui.Root.AttachComponent<AudioStreamMetadata<S>>();
		streamData.Stream.Target = this;

		ui.Text("Inspector.AudioStream.BufferState".AsLocaleKey(("samples", streamData.UnreadSamples),
			("missed", streamData.TotalMissedSamples), ("length", streamData.BufferLength),
			("index", streamData.GlobalIndex)));

		ui.Text("Inspector.AudioStream.EncodeState".AsLocaleKey(("samples", streamData.SamplesAvailableForEncode),
			("frame", streamData.FrameSize), ("max_frame", streamData.MaxFrameSize),
			("rate", streamData.EncodedSampleRate)));

		ui.Text("Inspector.AudioStream.DecodeState".AsLocaleKey(("total", streamData.TotalPacketCount),
			("lost", streamData.TotalLostPackets), ("loss", streamData.PacketLossRatio)));

		ui.Text("Inspector.AudioStream.BufferStats".AsLocaleKey(
			("avgCodec", streamData.AverageCodecSamplesPerSecond),
			("avgRead", streamData.AverageReadSamplesPerSecond),
			("avgWritten", streamData.AverageWriteSamplesPerSecond)
			));



		// The graphs get a minimum height of 256; PopStyle restores the previous style.
		ui.PushStyle();
		ui.Style.MinHeight = 256;

		// read samples
		var group = ui.RectMesh<LineGraphMesh>();
		var recorder = group.Slot.AttachComponent<ValueGraphRecorder>();
		// The driver converts the int source into a float ValueField, and the recorder samples
		// that field into the line mesh's values and range. The same wiring repeats for the
		// missed-sample and packet-loss graphs.
		var driver = group.Slot.AttachComponent<ConvertibleFloatDriver<int>>();
		var output = group.Slot.AttachComponent<ValueField<float>>();

		driver.Source.Target = streamData.UnreadSamples;
		driver.Target.Target = output.Value;
		recorder.SourceValue.Target = output.Value;

		recorder.TargetArray.Target = group.Mesh.Values;
		recorder.TargetArrayOffset.Target = group.Mesh.StartIndex;
		recorder.RangeMin.Target = group.Mesh.MinValue;
		recorder.RangeMax.Target = group.Mesh.MaxValue;
		group.Mesh.Width.Value = 2;

		ui.Nest();

		// buffer misses
		group = ui.RectMesh<LineGraphMesh>();
		group.Mesh.Color.Value = colorX.Red;
		recorder = group.Slot.AttachComponent<ValueGraphRecorder>();
		driver = group.Slot.AttachComponent<ConvertibleFloatDriver<int>>();
		output = group.Slot.AttachComponent<ValueField<float>>();

		driver.Source.Target = streamData.LastMissedSamples;
		driver.Target.Target = output.Value;
		recorder.SourceValue.Target = output.Value;

		recorder.TargetArray.Target = group.Mesh.Values;
		recorder.TargetArrayOffset.Target = group.Mesh.StartIndex;
		recorder.RangeMin.Target = group.Mesh.MinValue;
		recorder.RangeMax.Target = group.Mesh.MaxValue;
		group.Mesh.Width.Value = 2;
		ui.NestOut();

		// packet loss
		ui.Nest();
		group = ui.RectMesh<LineGraphMesh>();
		group.Mesh.Color.Value = colorX.Cyan;
		recorder = group.Slot.AttachComponent<ValueGraphRecorder>();
		driver = group.Slot.AttachComponent<ConvertibleFloatDriver<int>>();
		output = group.Slot.AttachComponent<ValueField<float>>();

		driver.Source.Target = streamData.LastLostPackets;
		driver.Target.Target = output.Value;
		recorder.SourceValue.Target = output.Value;

		recorder.TargetArray.Target = group.Mesh.Values;
		recorder.TargetArrayOffset.Target = group.Mesh.StartIndex;
		recorder.RangeMin.Target = group.Mesh.MinValue;
		recorder.RangeMax.Target = group.Mesh.MaxValue;
		group.Mesh.Width.Value = 2;

		ui.NestOut();

		ui.PopStyle();
	}

	protected void UpdateReadSampleCount(int samples)
	{
		UpdateSampleCount(samples, ref _readSampleCountAccumulator, ref _lastReadSampleAverageTime,
			ref _averageReadSamplesPerSecond);
	}

	protected void UpdateWriteSampleCount(int samples)
	{
		UpdateSampleCount(samples, ref _writeSampleCountAccumulator, ref _lastWriteSampleAverageTime,
			ref _averageWriteSamplesPerSecond);
	}

	protected void UpdateCodecSampleCount(int samples)
	{
		UpdateSampleCount(samples, ref _codecSampleCountAccumulator, ref _lastCodecSampleAverageTime,
			ref _averageCodecSamplesPerSecond);
	}

	/// <summary>
	/// Shared by the three rate counters. Example: 480000 samples accumulated over 10 s sets
	/// average to 48000 and restarts the window; calls made sooner only add to the accumulator.
	/// </summary>
	protected void UpdateSampleCount(int samples, ref long accumulator, ref DateTime lastTime, ref double average)
	{
		if (accumulator < 0)
		{
			lastTime = DateTime.UtcNow;
			accumulator = 0;
		}

		accumulator += samples;

		// update sample calculation every 10 sec
		var dt = (DateTime.UtcNow - lastTime);
		if (dt.TotalSeconds >= 10.0)
		{
			average = accumulator / dt.TotalSeconds;
			lastTime = DateTime.UtcNow;
			accumulator = 0;
		}
	}
}
