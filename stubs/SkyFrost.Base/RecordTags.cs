// Stand-in for the cloud client library (SkyFrost.Base): the tags records carry to say what they are.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SkyFrost.Base;

/// <summary>
/// Fixed tags name a kind of item; tags with a value are "name:value".
/// </summary>
public static class RecordTags
{
	public const string AudioClip = "audio_clip";

	public const string AudioStreamInterface = "audio_stream_interface";

	public const string CommonAvatar = "common_avatar";

	public const string CommonTool = "common_tool_item";

	public const string DocumentDisplay = "document_display";

	public const string MessageItem = "message_item";

	public const string NoticeDisplay = "notice_display";

	public const string Photo = "camera_photo";

	public const string Photo360 = "camera_photo_360";

	public const string PhotoStereo = "camera_photo_stereo";

	public const string VRPhoto = "vr_photo";

	public const string RawFile = "raw_file";

	public const string TextDisplay = "text_display";

	public const string UrlDisplay = "url_display";

	public const string VideoStream = "video_stream";

	public static string CorrespondingMessageId(string messageId) => "message_id:" + messageId;

	public static string CorrespondingWorldUrl(string worldUrl) => "world_url:" + worldUrl;

	public static string LocationName(string name) => "location_name:" + name;

	public static string LocationHost(string userId) => "location_host:" + userId;

	public static string LocationAccessLevel(SessionAccessLevel accessLevel) => "location_accesslevel:" + accessLevel;

	public static string LocationHiddenFromListing(bool hidden) => "location_hiddenfromlisting:" + hidden;

	public static string Timestamp(DateTime time) => "timestamp:" + time.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);

	public static string PresentUser(string userId) => "user:" + userId;

	public static string RawFileAsset(string assetUrl) => "raw_file_asset:" + assetUrl;

	public static string TextureAsset(string assetUrl) => "texture_asset:" + assetUrl;

	/// <summary>
	/// Adds each word of the name, lowercased, as a search tag. Rich-text markup ("&lt;...&gt;")
	/// is skipped and words split at anything that is not a letter or digit.
	/// </summary>
	public static void GenerateTagsFromName(string name, HashSet<string> tags)
	{
		if (string.IsNullOrWhiteSpace(name))
		{
			return;
		}
		var word = new System.Text.StringBuilder();
		bool inMarkup = false;
		foreach (char c in name)
		{
			if (c == '<')
			{
				inMarkup = true;
			}
			if (!inMarkup && char.IsLetterOrDigit(c))
			{
				word.Append(char.ToLowerInvariant(c));
				continue;
			}
			if (c == '>')
			{
				inMarkup = false;
			}
			if (word.Length > 0)
			{
				tags.Add(word.ToString());
				word.Clear();
			}
		}
		if (word.Length > 0)
		{
			tags.Add(word.ToString());
		}
	}
}
