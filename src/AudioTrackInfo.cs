/*
 * Copies one renderer-reported video audio track into read-only properties and formats them as a
 * single line for logging.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class AudioTrackInfo
{
	public int TrackIndex { get; private set; }
	public int ChannelCount { get; private set; }
	public int SampleRate { get; private set; }
	public string Name { get; private set; }
	public string LanguageCode { get; private set; }

	/// <summary>
	/// Takes a snapshot of the track data, so later changes to the source object are not reflected
	/// here.
	/// </summary>
	public AudioTrackInfo(VideoAudioTrack data)
	{
		TrackIndex = data.index;
		ChannelCount = data.channelCount;
		SampleRate = data.sampleRate;
		Name = data.name;
		LanguageCode = data.languageCode;
	}

	public override string ToString()
	{
		return $"Audio Track {TrackIndex}, Channels: {ChannelCount}, SampleRate: {SampleRate}, Name: {Name}, LanguageCode: {LanguageCode}";
	}
}
