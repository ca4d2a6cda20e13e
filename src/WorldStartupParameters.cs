using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Whose the world's record is when the world is saved at start.
/// </summary>
public enum SaveAsOwner
{
	Machine,
	User
}

/// <summary>
/// A world to start, as a start config gives it: what to load (a record URL, or else a preset by
/// name) and how the session is set up.
/// </summary>
public class WorldStartupParameters
{
	/// <summary>
	/// Reads a record ID in its text form, "ownerId:recordId".
	/// </summary>
	public class RecordIdConverter : JsonConverter<RecordId?>
	{
		public override RecordId? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			string text = reader.GetString();
			if (text == null)
			{
				return null;
			}
			if (!RecordId.TryParse(text, out RecordId id))
			{
				throw new JsonException("Not a record ID: " + text);
			}
			return id;
		}

		public override void Write(Utf8JsonWriter writer, RecordId? value, JsonSerializerOptions options)
		{
			if (value.HasValue)
			{
				writer.WriteStringValue(value.Value.ToString());
			}
			else
			{
				writer.WriteNullValue();
			}
		}
	}

	public string SessionName { get; set; }

	public string CustomSessionId { get; set; }

	public string Description { get; set; }

	public List<string> Tags { get; set; }

	public int MaxUsers { get; set; } = 16;

	public SessionAccessLevel AccessLevel { get; set; }

	public bool UseCustomJoinVerifier { get; set; }

	public bool? HideFromPublicListing { get; set; }

	public bool MobileFriendly { get; set; }

	public string LoadWorldURL { get; set; }

	public string LoadWorldPresetName { get; set; }

	[JsonConverter(typeof(RecordIdConverter))]
	public RecordId? OverrideCorrespondingWorldId { get; set; }

	/// <summary>
	/// Ports the session's network listeners must use, by listener name.
	/// </summary>
	public Dictionary<string, ushort> ForcePorts { get; set; }

	public bool KeepOriginalRoles { get; set; }

	/// <summary>
	/// Roles by user name.
	/// </summary>
	public Dictionary<string, string> DefaultUserRoles { get; set; }

	public string RoleCloudVariable { get; set; }

	public string AllowUserCloudVariable { get; set; }

	public string DenyUserCloudVariable { get; set; }

	public string RequiredUserJoinCloudVariable { get; set; }

	public string RequiredUserJoinCloudVariableDenyMessage { get; set; }

	public double AwayKickMinutes { get; set; }

	public List<string> ParentSessionIds { get; set; }

	public List<string> AutoInviteUsernames { get; set; }

	public string AutoInviteMessage { get; set; }

	public List<string> InviteRequestHandlerUsernames { get; set; }

	public SaveAsOwner? SaveAsOwner { get; set; }

	public bool SaveOnExit { get; set; }

	public bool AutoSleep { get; set; }

	/// <summary>
	/// Turns the external link on for the world, on the forced port or else a free one.
	/// </summary>
	public bool EnableResoniteLink { get; set; }

	public int? ForceResoniteLinkPort { get; set; }
}
