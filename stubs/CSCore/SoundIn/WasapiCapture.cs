// Stands in for CSCore's WasapiCapture and WasapiLoopbackCapture (Windows audio capture). WASAPI
// is not available here, so Initialize refuses and no data ever arrives.
using System;
using CSCore.CoreAudioAPI;

namespace CSCore.SoundIn;

/// <summary>
/// Imitates CSCore's WASAPI capture types, but unlike the library, which records from an audio
/// device, Initialize and Start here always throw, so RecordingState stays Stopped and neither
/// DataAvailable nor Stopped ever fires.
/// </summary>
public enum RecordingState
{
	Stopped,
	Recording
}

public class DataAvailableEventArgs : EventArgs
{
	public byte[] Data { get; }

	public int Offset { get; }

	public int ByteCount { get; }

	public WaveFormat Format { get; }

	public DataAvailableEventArgs(byte[] data, int offset, int byteCount, WaveFormat format)
	{
		Data = data;
		Offset = offset;
		ByteCount = byteCount;
		Format = format;
	}
}

public class RecordingStoppedEventArgs : EventArgs
{
	public Exception Exception { get; }

	public bool HasError => Exception != null;

	public RecordingStoppedEventArgs(Exception exception = null)
	{
		Exception = exception;
	}
}

public class WasapiCapture : IDisposable
{
	public MMDevice Device { get; set; }

	public RecordingState RecordingState { get; private set; } = RecordingState.Stopped;

#pragma warning disable CS0067 // no capture ever runs, so no data arrives
	public event EventHandler<DataAvailableEventArgs> DataAvailable;
#pragma warning restore CS0067

	public event EventHandler<RecordingStoppedEventArgs> Stopped;

	public WasapiCapture(bool eventSync, AudioClientShareMode shareMode, int latency)
	{
	}

	public void Initialize()
	{
		throw new PlatformNotSupportedException("WASAPI audio capture is not available");
	}

	/// <summary>
	/// Only an initialized capture can start, and none can be initialized here.
	/// </summary>
	public void Start()
	{
		throw new InvalidOperationException("Capture is not initialized");
	}

	public void Stop()
	{
		if (RecordingState == RecordingState.Stopped)
			return;
		RecordingState = RecordingState.Stopped;
		Stopped?.Invoke(this, new RecordingStoppedEventArgs());
	}

	public void Dispose()
	{
		RecordingState = RecordingState.Stopped;
	}
}

public class WasapiLoopbackCapture : WasapiCapture
{
	public WasapiLoopbackCapture(int latency) : base(true, AudioClientShareMode.Shared, latency)
	{
	}
}
