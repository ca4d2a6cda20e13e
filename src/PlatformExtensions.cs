namespace FenrefenEngine;

public static class PlatformExtensions
{
	/// <summary>
	/// Whether the platform is a mobile one (as <see cref="Engine.IsMobilePlatform"/> tells of this
	/// machine's).
	/// </summary>
	public static bool IsMobilePlatform(this Platform platform)
	{
		return platform == Platform.Android;
	}
}
