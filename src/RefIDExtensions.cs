using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Writing and reading RefIDs in binary messages, 7-bit encoded.
/// </summary>
public static class RefIDExtensions
{
	public static void Write(this BinaryWriter writer, RefID id)
	{
		writer.Write7BitEncoded((ulong)id);
	}

	public static RefID ReadRefID(this BinaryReader reader)
	{
		return (RefID)reader.Read7BitEncoded();
	}
}
