// Stand-in for the cloud client library (SkyFrost.Base): a cloud user account as others see it,
// and its profile.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace SkyFrost.Base;

public enum PublicBanType
{
	Standard,
	Soft,
	HardBan
}

public class UserProfile
{
	public string IconUrl { get; set; }

	public string Pronouns { get; set; }

	public string TagLine { get; set; }

	public string Description { get; set; }

	public UserProfile Clone() => (UserProfile)MemberwiseClone();
}

/// <summary>
/// What an account carried over from the platform it was migrated from.
/// </summary>
public class MigratedUserData
{
	public string UserId { get; set; }

	public string Username { get; set; }

	public DateTime RegistrationDate { get; set; }
}

/// <summary>
/// Tags on a user that the engine shows as badges.
/// </summary>
public static class UserTags
{
	public const string Team = "team member";

	public const string Moderator = "moderator";

	public const string Mentor = "mentor";

	public const string Translator = "translator";

	public const string HearingImpaired = "hearing impaired";

	public const string VisuallyImpaired = "visually impaired";

	public const string ColorBlind = "color blind";

	public const string Mute = "mute";

	public const string CUSTOM_BADGE_PREFIX = "custom badge:";

	public const string CUSTOM_BADGE_POINT_PREFIX = "custom badge point:";

	/// <summary>
	/// The asset signature of a custom badge tag, or null for other tags. A "point" badge is
	/// shown with point filtering.
	/// </summary>
	public static string GetCustomBadge(string tag, out bool pointFiltering)
	{
		pointFiltering = false;
		if (tag == null)
		{
			return null;
		}
		if (tag.StartsWith(CUSTOM_BADGE_POINT_PREFIX, StringComparison.OrdinalIgnoreCase))
		{
			pointFiltering = true;
			return tag.Substring(CUSTOM_BADGE_POINT_PREFIX.Length).Trim();
		}
		if (tag.StartsWith(CUSTOM_BADGE_PREFIX, StringComparison.OrdinalIgnoreCase))
		{
			return tag.Substring(CUSTOM_BADGE_PREFIX.Length).Trim();
		}
		return null;
	}
}

public class User
{
	public string Id { get; set; }

	public string Username { get; set; }

	/// <summary>
	/// Only filled for the signed-in user's own entity.
	/// </summary>
	public string Email { get; set; }

	public bool IsVerified { get; set; }

	public DateTime RegistrationDate { get; set; }

	public HashSet<string> Tags { get; set; } = new HashSet<string>();

	public UserProfile Profile { get; set; } = new UserProfile();

	public MigratedUserData MigratedData { get; set; }

	public bool IsPublicBanned { get; set; }

	public PublicBanType PublicBanType { get; set; }

	/// <summary>
	/// Whether the account ever supported the platform (shows a supporter badge).
	/// </summary>
	public bool HasSupported { get; set; }

	/// <summary>
	/// The earlier of this account's registration and that of the account it was migrated from.
	/// </summary>
	public DateTime EarliestRegistrationDate => MigratedData != null && MigratedData.RegistrationDate < RegistrationDate ? MigratedData.RegistrationDate : RegistrationDate;

	/// <summary>
	/// The kind of account to show: staff roles from the tags, otherwise a standard account of
	/// the platform. Supporter tiers are never granted by this client.
	/// </summary>
	public string GetAccountName(string platformName, out colorX? overrideColor)
	{
		if (Tags != null && Tags.Contains(UserTags.Team))
		{
			overrideColor = colorX.Cyan;
			return platformName + " Team";
		}
		if (Tags != null && Tags.Contains(UserTags.Moderator))
		{
			overrideColor = colorX.Yellow;
			return platformName + " Moderator";
		}
		overrideColor = null;
		return "Standard Account";
	}

	public User Clone()
	{
		User copy = (User)MemberwiseClone();
		copy.Tags = Tags == null ? null : new HashSet<string>(Tags);
		copy.Profile = Profile?.Clone();
		return copy;
	}

	public override string ToString() => $"User {Id} ({Username})";
}
