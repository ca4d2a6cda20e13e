// Stand-in for the cloud client library (SkyFrost.Base): owner ids and their kinds.
using System;

namespace SkyFrost.Base;

public enum OwnerType
{
	Machine,
	User,
	Group,
	INVALID
}

/// <summary>
/// Owner ids carry their kind in a prefix: "U-" users, "G-" groups, "M-" machines.
/// </summary>
public static class IdUtil
{
	public const string USER_PREFIX = "U-";

	public const string GROUP_PREFIX = "G-";

	public const string MACHINE_PREFIX = "M-";

	public static OwnerType GetOwnerType(this string id)
	{
		if (string.IsNullOrWhiteSpace(id))
		{
			return OwnerType.INVALID;
		}
		if (id.StartsWith(USER_PREFIX, StringComparison.OrdinalIgnoreCase))
		{
			return OwnerType.User;
		}
		if (id.StartsWith(GROUP_PREFIX, StringComparison.OrdinalIgnoreCase))
		{
			return OwnerType.Group;
		}
		if (id.StartsWith(MACHINE_PREFIX, StringComparison.OrdinalIgnoreCase))
		{
			return OwnerType.Machine;
		}
		return OwnerType.INVALID;
	}

	/// <summary>
	/// A new id of the given kind: the prefix followed by a fresh GUID.
	/// </summary>
	public static string GenerateId(OwnerType type)
	{
		string prefix = type switch
		{
			OwnerType.User => USER_PREFIX,
			OwnerType.Group => GROUP_PREFIX,
			OwnerType.Machine => MACHINE_PREFIX,
			_ => throw new ArgumentException("Invalid owner type: " + type)
		};
		return prefix + Guid.NewGuid().ToString();
	}
}
