// Stand-in for the MediaMTX API client's model enums: the values of the server's configuration
// settings the engine names.
namespace MediaMTX.API.Model;

public enum AlwaysAvailableTrackCodec
{
	H264,
	MpegAudio
}

public enum RecordFormat
{
	Fmp4,
	Mpegts
}

public enum RTSPRangeType
{
	Clock,
	Npt,
	Smpte
}

public enum RTSPTransport
{
	Automatic,
	Udp,
	Multicast,
	Tcp
}

public enum LogLevel
{
	Error,
	Warn,
	Info,
	Debug
}

public enum LogDestination
{
	Stdout,
	File,
	Syslog
}
