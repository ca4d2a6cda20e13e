using MediaMTX.API.Model;

namespace FenrefenEngine;

/// <summary>
/// Where a MediaMTX streaming path takes its stream from: its Name is the path's source setting,
/// and Configure may adjust the rest of the path's configuration.
/// </summary>
public abstract class MediaMTX_Source
{
	public abstract string Name { get; }

	public virtual void Configure(PathConf config)
	{
	}
}

/// <summary>
/// A client publishes the stream to the path itself.
/// </summary>
public class MediaMTX_PublisherSource : MediaMTX_Source
{
	public static readonly MediaMTX_PublisherSource Instance = new MediaMTX_PublisherSource();

	public override string Name => "publisher";
}

/// <summary>
/// Readers of the path are sent on to another path of the same server.
/// </summary>
public class MediaMTX_RedirectSource : MediaMTX_Source
{
	public readonly string Target;

	public MediaMTX_RedirectSource(string target)
	{
		Target = target;
	}

	public override string Name => "redirect";

	public override void Configure(PathConf config)
	{
		config.SourceRedirect = Target;
	}
}

/// <summary>
/// The server pulls the stream from an RTSP address. The address is reached through a TCP tunnel,
/// so the pull goes over TCP.
/// </summary>
public class MediaMTX_PullSource : MediaMTX_Source
{
	public readonly string URL;

	public MediaMTX_PullSource(string url)
	{
		URL = url;
	}

	public override string Name => URL;

	public override void Configure(PathConf config)
	{
		config.RtspTransport = RTSPTransport.Tcp;
	}
}
