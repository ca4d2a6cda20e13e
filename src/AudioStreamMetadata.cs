/*
 * Each update copies figures from the referenced audio stream into outputs and does nothing while
 * no stream is set. Buffer and rate figures come from any stream, but codec and packet figures
 * come only from an encoded stream. The Last outputs are differences against the totals written on
 * the previous update.
 */
namespace FenrefenEngine;

/// <summary>
/// Shows an audio stream's buffer, codec and packet figures as outputs, refreshed each update,
/// for the stream's inspector.
/// </summary>
[Category(new string[] { "Audio/Utility" })]
public class AudioStreamMetadata<S> : Component where S : unmanaged, Elements.Assets.IAudioSample<S>
{
	public readonly SyncRef<AudioStream<S>> Stream;

	public readonly RawOutput<int> UnreadSamples;
	public readonly RawOutput<int> TotalMissedSamples;
	public readonly RawOutput<int> LastMissedSamples;
	public readonly RawOutput<int> BufferLength;
	public readonly RawOutput<long> GlobalIndex;
	public readonly RawOutput<int> SamplesAvailableForEncode;
	public readonly RawOutput<int> FrameSize;
	public readonly RawOutput<int> MaxFrameSize;
	public readonly RawOutput<int> EncodedSampleRate;
	public readonly RawOutput<int> TotalPacketCount;
	public readonly RawOutput<int> TotalLostPackets;
	public readonly RawOutput<int> LastLostPackets;
	public readonly RawOutput<float> PacketLossRatio;
	public readonly RawOutput<double> AverageCodecSamplesPerSecond;
	public readonly RawOutput<double> AverageReadSamplesPerSecond;
	public readonly RawOutput<double> AverageWriteSamplesPerSecond;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		AudioStream<S> stream = Stream.Target;
		// With no target nothing is written, so every output keeps its last value.
		if (stream == null)
			return;
		UnreadSamples.Value = stream.UnreadSamples;
		// The difference must be taken before the total is overwritten. If the total was 40 and
		// the stream now reports 55, LastMissedSamples becomes 15 and TotalMissedSamples becomes
		// 55.
		LastMissedSamples.Value = stream.MissedSamples - TotalMissedSamples.Value;
		TotalMissedSamples.Value = stream.MissedSamples;
		BufferLength.Value = stream.CurrentBufferSize;
		GlobalIndex.Value = stream.GlobalIndex;
		AverageCodecSamplesPerSecond.Value = stream.AverageCodecSamplesPerSecond;
		AverageReadSamplesPerSecond.Value = stream.AverageReadSamplesPerSecond;
		AverageWriteSamplesPerSecond.Value = stream.AverageWriteSamplesPerSecond;
		// For a stream that is not encoded, the codec and packet outputs keep whatever they last
		// showed.
		if (stream is EncodedAudioStream<S> encoded)
		{
			SamplesAvailableForEncode.Value = encoded.SamplesAvailableForEncode;
			FrameSize.Value = encoded.FrameSize;
			MaxFrameSize.Value = encoded.MaxFrameSize;
			EncodedSampleRate.Value = encoded.EncodedSampleRate;
			TotalPacketCount.Value = encoded.TotalPacketCount;
			// Same order as for missed samples: the difference against the previous total first,
			// then the new total.
			LastLostPackets.Value = encoded.LostPacketCount - TotalLostPackets.Value;
			TotalLostPackets.Value = encoded.LostPacketCount;
			PacketLossRatio.Value = encoded.PacketLossRatio;
		}
	}
}
