using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The engine-wide OVRLipSync setup: the rate and frame size its contexts analyse at. The
/// OVR-compatible OpenLipSync backend does the analysis.
/// </summary>
public class OVRLipSyncInterface
{
	private readonly int _sampleRate;

	private readonly int _frameSize;

	public OVRLipSyncInterface(int sampleRate, int frameSize)
	{
		_sampleRate = sampleRate;
		_frameSize = frameSize;
	}

	/// <summary>
	/// A new analysis context; the caller disposes it.
	/// </summary>
	public OpenLipSyncContext CreateContext() => new OpenLipSyncContext(_sampleRate, _frameSize);
}
