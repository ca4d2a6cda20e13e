// Replacement for Elements.Assets' audio encode settings: AudioEncodeSettings and the WAV, Vorbis and FLAC kinds.
namespace Elements.Assets
{
	/// <summary>How recorded audio is to be stored.</summary>
	public abstract class AudioEncodeSettings
	{
		public int SampleRate { get; set; } = 48000;

		public ChannelConfiguration Channels { get; set; } = ChannelConfiguration.Stereo;

		/// <summary>The file extension of the encoding.</summary>
		public abstract string Extension { get; }
	}

	/// <summary>16 bit PCM WAVE.</summary>
	public class WavEncodeSettings : AudioEncodeSettings
	{
		public override string Extension => "wav";
	}

	/// <summary>Ogg Vorbis at a quality of 0..1.</summary>
	public class VorbisEncodeSettings : AudioEncodeSettings
	{
		public float Quality { get; set; } = 0.5f;

		public override string Extension => "ogg";
	}

	/// <summary>Lossless FLAC.</summary>
	public class FlacEncodeSettings : AudioEncodeSettings
	{
		public override string Extension => "flac";
	}
}
