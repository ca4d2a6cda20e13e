// Replacement for Rug.Osc's OscBundle: a time tag and the packets it carries, in the OSC 1.0
// bundle format ("#bundle", the time tag, then each packet prefixed by its size).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Rug.Osc;

public class OscBundle : OscPacket, IEnumerable<OscPacket>
{
	private const string BUNDLE_TAG = "#bundle";

	private readonly OscPacket[] _packets;

	private readonly OscTimeTag _timestamp;

	public OscBundle(DateTime timestamp, params OscPacket[] packets)
		: this(OscTimeTag.FromDataTime(timestamp), packets)
	{
	}

	/// <summary>
	/// This constructor is private here, and the bundle keeps its time tag without exposing it,
	/// unlike Rug.Osc, whose OscBundle has a public constructor taking an OscTimeTag and a public
	/// Timestamp property.
	/// </summary>
	private OscBundle(OscTimeTag timestamp, OscPacket[] packets)
	{
		_timestamp = timestamp;
		_packets = packets ?? Array.Empty<OscPacket>();
	}

	public IEnumerator<OscPacket> GetEnumerator() => ((IEnumerable<OscPacket>)_packets).GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

	internal override void Write(Stream stream)
	{
		WriteString(stream, BUNDLE_TAG);
		WriteInt64(stream, (long)_timestamp.Value);
		foreach (OscPacket packet in _packets)
		{
			byte[] bytes = packet.ToByteArray();
			WriteInt32(stream, bytes.Length);
			stream.Write(bytes);
		}
	}

	internal static OscBundle ReadBundle(ref OscReader reader)
	{
		if (reader.ReadString() != BUNDLE_TAG)
		{
			throw new InvalidDataException("OSC bundle must start with " + BUNDLE_TAG);
		}
		OscTimeTag timestamp = new OscTimeTag((ulong)reader.ReadInt64());
		List<OscPacket> packets = new List<OscPacket>();
		while (!reader.AtEnd)
		{
			int size = reader.ReadInt32();
			packets.Add(Read(reader.Take(size)));
		}
		return new OscBundle(timestamp, packets.ToArray());
	}
}
