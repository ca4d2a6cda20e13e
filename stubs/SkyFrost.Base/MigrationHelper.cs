// Stand-in for the cloud client library (SkyFrost.Base): rewriting URLs of earlier platforms.
using System;

namespace SkyFrost.Base;

public static class MigrationHelper
{
	/// <summary>
	/// A record, session or asset URL in the scheme of a legacy platform profile, rewritten to
	/// the platform's scheme; any other URL is returned as it is.
	/// </summary>
	public static Uri MigrateLegacyURL(Uri url, IPlatformProfile platform)
	{
		if (url == null || !url.IsAbsoluteUri)
		{
			return url;
		}
		foreach (PlatformProfile legacy in PlatformProfile.LegacyProfiles)
		{
			string scheme = null;
			if (url.Scheme == legacy.RecordScheme)
			{
				scheme = platform.RecordScheme;
			}
			else if (url.Scheme == legacy.SessionScheme)
			{
				scheme = platform.SessionScheme;
			}
			else if (url.Scheme == legacy.DBScheme)
			{
				scheme = platform.DBScheme;
			}
			if (scheme != null && scheme != url.Scheme)
			{
				return new Uri(scheme + ":///" + url.GetComponents(UriComponents.PathAndQuery | UriComponents.Fragment, UriFormat.UriEscaped).TrimStart('/'));
			}
		}
		return url;
	}
}
