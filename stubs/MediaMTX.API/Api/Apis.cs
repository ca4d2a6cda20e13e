// Stand-in for the MediaMTX control API client (paths and configuration). No MediaMTX server is
// reachable from the stand-in: every request comes back 503 Service Unavailable, as it does when
// the server is down, so nothing is ever OK.
using System;
using System.Net;
using System.Threading.Tasks;
using MediaMTX.API.Client;
using MediaMTX.API.Model;

namespace MediaMTX.API.Api;

public interface IPathsGetApiResponse : IApiResponse, IOk<Path>
{
}

public interface IConfigPathsAddApiResponse : IApiResponse
{
}

public interface IConfigPathsDeleteApiResponse : IApiResponse
{
}

public interface IConfigGlobalGetApiResponse : IApiResponse, IOk<GlobalConf>
{
}

public interface IConfigGlobalSetApiResponse : IApiResponse
{
}

/// <summary>
/// The answer to every request: the server could not be reached.
/// </summary>
internal sealed class UnavailableResponse : IPathsGetApiResponse, IConfigPathsAddApiResponse, IConfigPathsDeleteApiResponse, IConfigGlobalGetApiResponse, IConfigGlobalSetApiResponse
{
	private readonly string _request;

	public UnavailableResponse(string request)
	{
		_request = request;
	}

	public HttpStatusCode StatusCode => HttpStatusCode.ServiceUnavailable;

	public string RawContent => "MediaMTX server is not available";

	public bool IsOk => false;

	Path IOk<Path>.Ok() => throw NotOk();

	GlobalConf IOk<GlobalConf>.Ok() => throw NotOk();

	private InvalidOperationException NotOk() => new InvalidOperationException(_request + " did not succeed: " + StatusCode);

	public override string ToString() => $"{_request}: {(int)StatusCode} {StatusCode}";
}

public class PathsApi
{
	/// <summary>
	/// The state of a path (GET /v3/paths/get/{name}).
	/// </summary>
	public Task<IPathsGetApiResponse> PathsGetOrDefaultAsync(string name)
	{
		ArgumentException.ThrowIfNullOrEmpty(name);
		return Task.FromResult<IPathsGetApiResponse>(new UnavailableResponse("Get path " + name));
	}
}

public class ConfigurationApi
{
	/// <summary>
	/// Adds a path to the server's configuration (POST /v3/config/paths/add/{name}).
	/// </summary>
	public Task<IConfigPathsAddApiResponse> ConfigPathsAddAsync(PathConf pathConf, string name)
	{
		ArgumentNullException.ThrowIfNull(pathConf);
		ArgumentException.ThrowIfNullOrEmpty(name);
		return Task.FromResult<IConfigPathsAddApiResponse>(new UnavailableResponse("Add path " + name));
	}

	public Task<IConfigPathsDeleteApiResponse> ConfigPathsDeleteAsync(string name)
	{
		ArgumentException.ThrowIfNullOrEmpty(name);
		return Task.FromResult<IConfigPathsDeleteApiResponse>(new UnavailableResponse("Delete path " + name));
	}

	public Task<IConfigGlobalGetApiResponse> ConfigGlobalGetAsync()
	{
		return Task.FromResult<IConfigGlobalGetApiResponse>(new UnavailableResponse("Get global configuration"));
	}

	public Task<IConfigGlobalSetApiResponse> ConfigGlobalSetAsync(GlobalConf globalConf)
	{
		ArgumentNullException.ThrowIfNull(globalConf);
		return Task.FromResult<IConfigGlobalSetApiResponse>(new UnavailableResponse("Set global configuration"));
	}
}
