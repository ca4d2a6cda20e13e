using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Compact codings of value sequences in the network messages.
/// </summary>
public static class DataCoding
{
	/// <summary>
	/// Writes the count, then each value as its signed difference to the one before (zigzag, 7 bits
	/// a byte), so runs of close IDs take a byte or two each.
	/// </summary>
	public static void WriteDeltaCodedSequence(BinaryWriter writer, RawValueList<ulong> values)
	{
		writer.Write7BitEncoded((ulong)values.Count);
		ulong previous = 0;
		for (int i = 0; i < values.Count; i++)
		{
			long delta = (long)(values[i] - previous);
			writer.Write7BitEncoded((ulong)((delta << 1) ^ (delta >> 63)));
			previous = values[i];
		}
	}

	/// <summary>
	/// Reads a sequence written by <see cref="WriteDeltaCodedSequence"/> and adds its values to the list.
	/// </summary>
	public static void ReadDeltaCodedSequence(BinaryReader reader, RawValueList<ulong> values)
	{
		ulong count = reader.Read7BitEncoded();
		ulong previous = 0;
		for (ulong i = 0; i < count; i++)
		{
			ulong zigzag = reader.Read7BitEncoded();
			long delta = (long)(zigzag >> 1) ^ -(long)(zigzag & 1);
			previous += (ulong)delta;
			values.Add(in previous);
		}
	}
}
