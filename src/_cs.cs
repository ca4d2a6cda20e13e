/*
 * Identifies a haptic source as an element's reference ID paired with a world, and treats two IDs
 * as equal only when the world and the reference ID both match.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public readonly struct HapticSourceID : IEquatable<HapticSourceID>
{
	public readonly World world;

	public readonly RefID referenceID;

	public HapticSourceID(IWorldElement element, World world = null)
	{
		// When no world is passed, the element's own world is used.
		this.world = world ?? element.World;
		referenceID = element.ReferenceID;
	}

	public bool Equals(HapticSourceID other)
	{
		// Equal reference IDs from different worlds never match.
		if (world == other.world)
		{
			return referenceID == other.referenceID;
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		if (obj is HapticSourceID other)
		{
			return Equals(other);
		}
		return false;
	}

	public static bool operator ==(HapticSourceID left, HapticSourceID right)
	{
		return left.Equals(right);
	}

	public static bool operator !=(HapticSourceID left, HapticSourceID right)
	{
		return !(left == right);
	}

	public override string ToString()
	{
		return $"World: {world}, ReferenceID: {referenceID}";
	}
}
