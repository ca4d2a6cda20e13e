// Stand-in for Steamworks.NET's SteamAPI, its build checks and callback types. There is no Steam
// client here: initialization answers "no Steam client", as it does when Steam is not running.
using System;

namespace Steamworks;

public enum ESteamAPIInitResult
{
	k_ESteamAPIInitResult_OK = 0,
	k_ESteamAPIInitResult_FailedGeneric = 1,
	k_ESteamAPIInitResult_NoSteamClient = 2,
	k_ESteamAPIInitResult_VersionMismatch = 3
}

public static class SteamAPI
{
	/// <summary>
	/// Always fails with NoSteamClient: no Steam client is running to connect to.
	/// </summary>
	public static ESteamAPIInitResult InitEx(out string errorMessage)
	{
		errorMessage = "No Steam client is running";
		return ESteamAPIInitResult.k_ESteamAPIInitResult_NoSteamClient;
	}

	/// <summary>
	/// Without a client no callbacks are ever queued, so there is nothing to dispatch.
	/// </summary>
	public static void RunCallbacks()
	{
	}

	public static void Shutdown()
	{
	}
}

/// <summary>
/// Checks that the managed structs match the native library's packing. The stand-in has no
/// native library, so its structs cannot mismatch.
/// </summary>
public static class Packsize
{
	public static bool Test() => true;
}

/// <summary>
/// Checks the native Steam binaries' versions. The stand-in ships none, so none can be wrong.
/// </summary>
public static class DllCheck
{
	public static bool Test() => true;
}

public static class CallbackDispatcher
{
	/// <summary>
	/// Receives exceptions thrown by callback handlers.
	/// </summary>
	public static Action<Exception> ExceptionHandler { get; set; }
}

/// <summary>
/// A registration for Steam callbacks of type T; the handler stays registered while the object
/// is kept and not disposed. No client posts callbacks, so the handler is never called.
/// </summary>
public sealed class Callback<T> : IDisposable where T : struct
{
	private Action<T> _handler;

	private Callback(Action<T> handler)
	{
		_handler = handler;
	}

	public static Callback<T> Create(Action<T> handler)
	{
		ArgumentNullException.ThrowIfNull(handler);
		return new Callback<T>(handler);
	}

	public void Dispose()
	{
		_handler = null;
	}
}

public struct GameRichPresenceJoinRequested_t
{
	public CSteamID m_steamIDFriend;

	public string m_rgchConnect;
}
