using System;

namespace FenrefenEngine;

/// <summary>
/// How an audio clip's original file is loaded: streamed or decoded, and at its own sample rate or
/// the audio system's.
/// </summary>
public class AudioClipVariantDescriptor : OriginalVariantDescriptor<AudioClipVariantDescriptor>
{
	public override Type CorrespondingAssetType => typeof(AudioClip);

	public AudioLoadMode LoadMode { get; private set; }

	public SampleRateMode SampleRateMode { get; private set; }

	public AudioClipVariantDescriptor(AudioLoadMode loadMode, SampleRateMode sampleRateMode)
	{
		LoadMode = loadMode;
		SampleRateMode = sampleRateMode;
	}

	public override bool Equals(AudioClipVariantDescriptor other) => base.Equals(other) && LoadMode == other.LoadMode && SampleRateMode == other.SampleRateMode;

	public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), LoadMode, SampleRateMode);

	public override string ToString() => base.ToString() + $", LoadMode: {LoadMode}, SampleRateMode: {SampleRateMode}";
}
