// Stands in for CSCore's WaveFormat and AudioEncoding (Windows audio library): the description of
// a PCM stream's layout, as the engine's WASAPI drivers build and read it.
namespace CSCore;

public enum AudioEncoding
{
	Pcm = 1,
	IeeeFloat = 3
}

public class WaveFormat
{
	public int SampleRate { get; }

	public int BitsPerSample { get; }

	public int Channels { get; }

	public AudioEncoding WaveFormatTag { get; }

	public WaveFormat(int sampleRate, int bits, int channels, AudioEncoding encoding)
	{
		SampleRate = sampleRate;
		BitsPerSample = bits;
		Channels = channels;
		WaveFormatTag = encoding;
	}

	public override string ToString() => $"{WaveFormatTag} {SampleRate} Hz, {BitsPerSample} bit, {Channels} channels";
}
