// Stand-in for the cloud client library (SkyFrost.Base): the result of a cloud call. Nothing here
// talks to a network; the stand-in's managers answer from their in-memory state.
using System.Net;

namespace SkyFrost.Base;

/// <summary>
/// Outcome of a cloud call: an HTTP-like status code and the message text that came with it.
/// </summary>
public class CloudResult
{
	public HttpStatusCode State { get; }

	/// <summary>
	/// Message text; for failures a locale key or a reason such as "TOTP".
	/// </summary>
	public string Content { get; }

	public bool IsOK => (int)State >= 200 && (int)State < 300;

	public bool IsError => !IsOK;

	public CloudResult(HttpStatusCode state, string content)
	{
		State = state;
		Content = content;
	}

	public static CloudResult OK() => new CloudResult(HttpStatusCode.OK, null);

	public static CloudResult Fail(HttpStatusCode state, string content) => new CloudResult(state, content);

	public override string ToString() => $"CloudResult - State: {State}, Content: {Content}";
}

/// <summary>
/// Outcome of a cloud call that carries an entity when it succeeded.
/// </summary>
public class CloudResult<T> : CloudResult
{
	public T Entity { get; }

	public CloudResult(T entity, HttpStatusCode state, string content = null)
		: base(state, content)
	{
		Entity = entity;
	}

	public static CloudResult<T> OK(T entity) => new CloudResult<T>(entity, HttpStatusCode.OK);

	public static new CloudResult<T> Fail(HttpStatusCode state, string content) => new CloudResult<T>(default, state, content);

	public static CloudResult<T> NotFound(string what) => Fail(HttpStatusCode.NotFound, what + " not found");

	public static CloudResult<T> Unauthorized() => Fail(HttpStatusCode.Unauthorized, "Not signed in");

	public override string ToString() => $"CloudResult<{typeof(T).Name}> - State: {State}, Content: {Content}, Entity: {Entity}";
}
