// Stand-in for NYoutubeDL's Options: the choice of browser whose cookies the video downloader
// (yt-dlp) may use.
namespace NYoutubeDL;

public class Options
{
	/// <summary>
	/// None uses no browser cookies; the others name the browsers yt-dlp can read cookies from.
	/// </summary>
	public enum CookiesBrowser
	{
		None,
		Brave,
		Chrome,
		Chromium,
		Edge,
		Firefox,
		Opera,
		Safari,
		Vivaldi
	}
}
