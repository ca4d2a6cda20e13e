using System.Runtime.InteropServices;
using Awwdio;
using Cloudtoid.Interprocess;
using Elements.Assets;

namespace FenrefenEngine;

public partial class VideoTextureAudioReader<T>
{
	/// <summary>
	/// Frames of backlog history looked at before a steady backlog is skipped.
	/// </summary>
	private const int BACKLOG_WINDOW = 32;

	/// <summary>
	/// Samples crossfaded over when a backlog is skipped.
	/// </summary>
	private const int TRIM_FADE_SAMPLES = 64;

	/// <summary>
	/// Subscribes to the renderer's audio queue of the video and starts draining it before every
	/// audio frame, resampling from the video's rate to the simulator's.
	/// </summary>
	public VideoTextureAudioReader(string queueName, int sampleRate, AudioSimulator simulator)
	{
		_queueName = queueName;
		_sampleRate = sampleRate;
		_capacity = SAMPLES_CAPACITY * Marshal.SizeOf<T>();
		_subscriber = new QueueFactory().CreateSubscriber(new QueueOptions(queueName, _capacity));
		_readBuffer = new byte[_capacity];
		_audioReadBuffer = new CircularAudioBuffer<StereoSample>(SAMPLES_CAPACITY);
		writeRate = (double)sampleRate / simulator.SampleRate;
		sampleCountFloorData = new int[BACKLOG_WINDOW];
		trimFadeData = new T[TRIM_FADE_SAMPLES];
		simulator.RegisterPreRenderParallelTask(PrepareNextFrame);
	}
}
