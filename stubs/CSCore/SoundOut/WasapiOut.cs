// Stands in for CSCore's WasapiOut (Windows audio output). WASAPI is not available here, so
// Initialize refuses; the members the engine's output driver sets are kept as plain state.
using System;
using CSCore.CoreAudioAPI;

namespace CSCore.SoundOut;

public enum PlaybackState
{
	Stopped,
	Playing,
	Paused
}

public class WasapiOut : IDisposable
{
	public MMDevice Device { get; set; }

	public int Latency { get; set; }

	public int ComputeLatency { get; set; }

	public bool AbortOnZeroData { get; set; }

	public Action<WasapiOut> OnPlaybackUpdateBegin { get; set; }

	public Action<WasapiOut> OnPlaybackUpdateEnd { get; set; }

	public PlaybackState PlaybackState { get; private set; } = PlaybackState.Stopped;

	/// <summary>
	/// The format the device accepted; null until initialized.
	/// </summary>
	public WaveFormat ActualOutputFormat { get; private set; }

	/// <summary>
	/// Frames queued on the device and not yet played.
	/// </summary>
	public int CurrentPadding { get; private set; }

	public WasapiOut(bool eventSync, AudioClientShareMode shareMode, int latency, Guid sessionId, bool useChannelMixingMatrices)
	{
		Latency = latency;
	}

	public void Initialize(IWaveSource source)
	{
		throw new PlatformNotSupportedException("WASAPI audio output is not available");
	}

	public void Play()
	{
		if (ActualOutputFormat == null)
			throw new InvalidOperationException("WasapiOut is not initialized");
		PlaybackState = PlaybackState.Playing;
	}

	public void Stop()
	{
		PlaybackState = PlaybackState.Stopped;
	}

	public void Dispose()
	{
		PlaybackState = PlaybackState.Stopped;
	}
}
