using SkyFrost.Base;

namespace FenrefenEngine;

public static class OnlineStatusExtensions
{
	/// <summary>
	/// Whether new sessions of a user with this status start private: the user doesn't show as
	/// available (invisible or busy).
	/// </summary>
	public static bool DefaultPrivate(this OnlineStatus status) => status == OnlineStatus.Invisible || status == OnlineStatus.Busy;
}
