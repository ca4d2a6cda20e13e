// Stand-in for Steamworks.NET's client interfaces the engine calls (friends, user, remote play,
// screenshots). With no Steam client they answer as a client that is not signed in: no name, no
// sessions, nothing accepted.
namespace Steamworks;

public static class SteamFriends
{
	public static string GetPersonaName() => "";

	/// <summary>
	/// Rich presence is only kept by a running client, so nothing is stored.
	/// </summary>
	public static bool SetRichPresence(string key, string value) => false;

	public static void ClearRichPresence()
	{
	}
}

public enum EVoiceResult
{
	k_EVoiceResultOK = 0,
	k_EVoiceResultNotRecording = 2,
	k_EVoiceResultNoData = 3
}

public static class SteamUser
{
	public static CSteamID GetSteamID() => CSteamID.Nil;

	/// <summary>
	/// Voice is recorded by a running client only, so recording never starts.
	/// </summary>
	public static void StartVoiceRecording()
	{
	}

	public static void StopVoiceRecording()
	{
	}

	public static EVoiceResult GetAvailableVoice(out uint compressedBytes)
	{
		compressedBytes = 0;
		return EVoiceResult.k_EVoiceResultNotRecording;
	}

	public static EVoiceResult GetVoice(bool wantCompressed, byte[] destBuffer, uint destBufferSize, out uint bytesWritten)
	{
		bytesWritten = 0;
		return EVoiceResult.k_EVoiceResultNotRecording;
	}

	public static EVoiceResult DecompressVoice(byte[] compressed, uint compressedSize, byte[] destBuffer, uint destBufferSize, out uint bytesWritten, uint desiredSampleRate)
	{
		bytesWritten = 0;
		return EVoiceResult.k_EVoiceResultNoData;
	}
}

public static class SteamRemotePlay
{
	public static uint GetSessionCount() => 0;

	public static RemotePlaySessionID_t GetSessionID(int index) => default;
}

public enum EVRScreenshotType
{
	k_EVRScreenshotType_None,
	k_EVRScreenshotType_Mono,
	k_EVRScreenshotType_Stereo,
	k_EVRScreenshotType_MonoPanorama
}

public static class SteamScreenshots
{
	/// <summary>
	/// There is no screenshot library to add to, so the handle is Invalid.
	/// </summary>
	public static ScreenshotHandle AddVRScreenshotToLibrary(EVRScreenshotType type, string filename, string vrFilename) => ScreenshotHandle.Invalid;

	public static bool SetLocation(ScreenshotHandle handle, string location) => false;

	public static bool TagUser(ScreenshotHandle handle, CSteamID steamID) => false;
}
