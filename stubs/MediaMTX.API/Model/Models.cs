// Stand-in for the MediaMTX API client's models: a path's state, a path's configuration, an
// always-available track, and the global configuration, with the settings the engine reads or sets.
using System.Collections.Generic;
using MediaMTX.API.Client;

namespace MediaMTX.API.Model;

public class Path
{
	/// <summary>
	/// Whether the path has a live source; null when the server did not say.
	/// </summary>
	public bool? Online { get; set; }
}

/// <summary>
/// A placeholder track a path offers while its source is offline.
/// </summary>
public class AlwaysAvailableTrack
{
	public AlwaysAvailableTrackCodec Codec { get; set; }

	public Option<long?> Channels { get; set; }

	public Option<bool?> Stereo { get; set; }

	public Option<long?> SampleRate { get; set; }

	public AlwaysAvailableTrack(Option<long?> channels, AlwaysAvailableTrackCodec codec, Option<bool?> stereo, Option<long?> sampleRate)
	{
		Codec = codec;
		Channels = channels;
		Stereo = stereo;
		SampleRate = sampleRate;
	}
}

public class GlobalConf
{
	public LogLevel? LogLevel { get; set; }

	public List<LogDestination> LogDestinations { get; set; } = new List<LogDestination>();
}
