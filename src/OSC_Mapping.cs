/*
 * Pairs an OSC address pattern with an argument position, checks both are usable, and gives value
 * equality so mappings can be compared or used as dictionary keys.
 */
using System;
using System.Collections.Generic;
using Rug.Osc;

namespace FenrefenEngine;

public readonly struct OSC_Mapping : IEquatable<OSC_Mapping>
{
	public readonly string path;

	public readonly int argumentIndex;

	public bool IsValidArgumentIndex
	{
		get
		{
			// Accepts only 0 through 255: 255 passes, while -1 and 256 fail.
			if (argumentIndex >= 0)
			{
				return argumentIndex < 256;
			}
			return false;
		}
	}

	public bool IsValid
	{
		get
		{
			if (IsValidArgumentIndex)
			{
				return OscAddress.IsValidAddressPattern(path);
			}
			return false;
		}
	}

	public OSC_Mapping(string path, int argumentIndex)
	{
		this.path = path;
		this.argumentIndex = argumentIndex;
	}

	public bool Equals(OSC_Mapping other)
	{
		if (argumentIndex == other.argumentIndex)
		{
			// String == is ordinal and case-sensitive, so "/a" and "/A" differ.
			return path == other.path;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Hashes the same two fields Equals compares, so equal mappings hash alike; a null path
		// hashes without throwing.
		return (unchecked(-2107037792 * -1521134295) + EqualityComparer<string>.Default.GetHashCode(path)) * -1521134295 + argumentIndex.GetHashCode();
	}

	public static bool operator ==(OSC_Mapping left, OSC_Mapping right)
	{
		return left.Equals(right);
	}

	public static bool operator !=(OSC_Mapping left, OSC_Mapping right)
	{
		return !(left == right);
	}
}
