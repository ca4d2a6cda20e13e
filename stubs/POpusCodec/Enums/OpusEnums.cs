// Stands in for the POpusCodec library's enums (namespace POpusCodec.Enums), with the members the
// engine's OpusStream names. Values follow the Opus constants, so they map onto Concentus' enums.
namespace POpusCodec.Enums;

/// <summary>
/// The coding mode an encoder is tuned for.
/// </summary>
public enum OpusApplicationType
{
	OPUS_APPLICATION_VOIP = 2048,
	OPUS_APPLICATION_AUDIO = 2049,
	OPUS_APPLICATION_RESTRICTED_LOWDELAY = 2051
}

/// <summary>
/// Longest Opus frame an encoder cuts its input into. The value is the length in tenths of a
/// millisecond.
/// </summary>
public enum Delay
{
	_5MS = 50,
	_10MS = 100,
	_20MS = 200,
	_40MS = 400,
	_80MS = 800,
	_120MS = 1200
}

public enum Channels
{
	MONO = 1,
	STEREO = 2
}

public enum SamplingRate
{
	SAMPLING_8KHZ = 8000,
	SAMPLING_12KHZ = 12000,
	SAMPLING_16KHZ = 16000,
	SAMPLING_24KHZ = 24000,
	SAMPLING_48KHZ = 48000
}

/// <summary>
/// Tells the encoder what kind of signal to expect.
/// </summary>
public enum SignalHint
{
	OPUS_SIGNAL_AUTO = -1000,
	OPUS_SIGNAL_VOICE = 3001,
	OPUS_SIGNAL_MUSIC = 3002
}

/// <summary>
/// Encoder complexity, 0 (cheapest) to 10 (best quality).
/// </summary>
public enum Complexity
{
	COMPLEXITY_0 = 0,
	COMPLEXITY_1 = 1,
	COMPLEXITY_2 = 2,
	COMPLEXITY_3 = 3,
	COMPLEXITY_4 = 4,
	COMPLEXITY_5 = 5,
	COMPLEXITY_6 = 6,
	COMPLEXITY_7 = 7,
	COMPLEXITY_8 = 8,
	COMPLEXITY_9 = 9,
	COMPLEXITY_10 = 10
}
