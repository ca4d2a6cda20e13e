/*
 * Packs a collision mask into the low four bits and a single flag bit into the high four, and
 * treats two masks as colliding only when each mask includes the other's flag.
 */
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public readonly struct CollisionMask
{
	public const byte MASK = 15;

	public const int OFFSET = 4;

	public readonly byte PackedData;

	public CollisionMask(byte mask, int index)
	{
		// The index must be 0 to 3 for the flag to land within the byte; mask 5 with index 1 gives
		// 0x25.
		PackedData = (byte)((mask & 0xF) | (1 << index + 4));
	}

	public byte Mask => (byte)(PackedData & 0xF);

	public byte Flag => (byte)(PackedData >> 4);

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static bool operator &(CollisionMask a, CollisionMask b)
	{
		if ((a.Mask & b.Flag) == 0)
		{
			return false;
		}
		if ((b.Mask & a.Flag) == 0)
		{
			return false;
		}
		return true;
	}

	public override string ToString()
	{
		return $"Mask: {Mask:X}, Flag: {Flag:X}";
	}
}
