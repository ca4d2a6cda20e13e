using System;

namespace FenrefenEngine;

/// <summary>
/// Identifies one element of a world. The top byte names the user whose allocation range the ID
/// comes from and the lower 56 bits its position in that range; 0 is the null reference.
/// </summary>
public readonly struct RefID : IEquatable<RefID>, IComparable<RefID>
{
	/// <summary>
	/// The user byte of IDs allocated for elements that exist only on this machine.
	/// </summary>
	public const byte LOCAL_USER = byte.MaxValue;

	private const int USER_SHIFT = 56;

	private const ulong POSITION_MASK = (1UL << USER_SHIFT) - 1;

	public static readonly RefID Null = default(RefID);

	private readonly ulong id;

	public RefID(ulong id)
	{
		this.id = id;
	}

	public RefID(ulong position, byte user)
	{
		id = (position & POSITION_MASK) | ((ulong)user << USER_SHIFT);
	}

	public ulong Position => id & POSITION_MASK;

	public byte User => (byte)(id >> USER_SHIFT);

	public bool IsLocalID => User == LOCAL_USER;

	public void ExtractIDs(out ulong position, out byte user)
	{
		position = Position;
		user = User;
	}

	public static explicit operator ulong(RefID id)
	{
		return id.id;
	}

	public static explicit operator RefID(ulong id)
	{
		return new RefID(id);
	}

	public static bool operator ==(RefID a, RefID b)
	{
		return a.id == b.id;
	}

	public static bool operator <(RefID a, RefID b)
	{
		return a.CompareTo(b) < 0;
	}

	public static bool operator >(RefID a, RefID b)
	{
		return a.CompareTo(b) > 0;
	}

	public static bool operator !=(RefID a, RefID b)
	{
		return a.id != b.id;
	}

	public bool Equals(RefID other)
	{
		return id == other.id;
	}

	public override bool Equals(object obj)
	{
		return obj is RefID other && other.id == id;
	}

	public override int GetHashCode()
	{
		return id.GetHashCode();
	}

	public int CompareTo(RefID other)
	{
		return id.CompareTo(other.id);
	}

	/// <summary>
	/// "ID" followed by the hexadecimal value.
	/// </summary>
	public override string ToString()
	{
		return "ID" + id.ToString("X");
	}
}
