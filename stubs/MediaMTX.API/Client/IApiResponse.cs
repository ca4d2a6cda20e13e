// Stand-in for the MediaMTX API client's response interfaces: the HTTP outcome of a request, and
// the body of a successful one.
using System.Net;

namespace MediaMTX.API.Client;

public interface IApiResponse
{
	HttpStatusCode StatusCode { get; }

	string RawContent { get; }

	bool IsOk { get; }
}

public interface IOk<T>
{
	/// <summary>
	/// The deserialized body of a 200 OK response.
	/// </summary>
	T Ok();
}
