// Stands in for ApplicationLoopback.NET's ApplicationLoopbackCapture (Windows 10+ per-process audio
// capture). That OS capture is not available here: starting a capture refuses, so no data ever
// arrives.
using System;
using System.Threading.Tasks;

namespace ApplicationLoopback.NET;

/// <summary>
/// Which processes a capture takes audio from, relative to the target process.
/// </summary>
public enum CaptureMode
{
	ProcessTree,
	ExcludeProcessTree
}

public delegate void LoopbackDataHandler(ReadOnlySpan<float> data);

public class ApplicationLoopbackCapture
{
#pragma warning disable CS0067 // no capture ever runs, so no data arrives
	/// <summary>
	/// Interleaved float samples in the channel count and rate the capture was made with.
	/// </summary>
	public event LoopbackDataHandler NewDataAvailable;
#pragma warning restore CS0067

	public ApplicationLoopbackCapture(int requestedChannels, int sampleRate)
	{
	}

	public void StartCapture(uint processId, CaptureMode mode)
	{
		throw new PlatformNotSupportedException("Application loopback audio capture is not available");
	}

	/// <summary>
	/// Completes at once: no capture is ever running.
	/// </summary>
	public Task StopCapture() => Task.CompletedTask;
}
