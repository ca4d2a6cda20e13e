// Replacement for Rug.Osc's OscPacket: the base of OSC messages and bundles, with the OSC 1.0
// binary encoding (big-endian, strings and blobs padded to 4 bytes) they share.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Rug.Osc;

public abstract class OscPacket
{
	internal abstract void Write(Stream stream);

	/// <summary>
	/// The packet in its OSC binary form, as sent in one UDP datagram.
	/// </summary>
	public byte[] ToByteArray()
	{
		MemoryStream stream = new MemoryStream();
		Write(stream);
		return stream.ToArray();
	}

	/// <summary>
	/// Decodes one packet: a bundle when it starts with "#bundle", otherwise a message. Throws
	/// InvalidDataException when the data is not a well-formed OSC packet.
	/// </summary>
	public static OscPacket Read(ReadOnlySpan<byte> data)
	{
		if (data.Length == 0 || data.Length % 4 != 0)
		{
			throw new InvalidDataException($"An OSC packet is a non-empty multiple of 4 bytes, got {data.Length}");
		}
		OscReader reader = new OscReader(data);
		return data[0] == (byte)'#' ? OscBundle.ReadBundle(ref reader) : OscMessage.ReadMessage(ref reader);
	}

	internal static void WriteInt32(Stream stream, int value)
	{
		Span<byte> bytes = stackalloc byte[4];
		BinaryPrimitives.WriteInt32BigEndian(bytes, value);
		stream.Write(bytes);
	}

	internal static void WriteInt64(Stream stream, long value)
	{
		Span<byte> bytes = stackalloc byte[8];
		BinaryPrimitives.WriteInt64BigEndian(bytes, value);
		stream.Write(bytes);
	}

	/// <summary>
	/// UTF-8 bytes, then one to four zeros: the terminator and padding to a multiple of 4.
	/// </summary>
	internal static void WriteString(Stream stream, string value)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(value);
		stream.Write(bytes);
		WriteZeros(stream, ((bytes.Length + 4) & ~3) - bytes.Length);
	}

	/// <summary>
	/// The length as int32, the bytes, then zeros up to a multiple of 4.
	/// </summary>
	internal static void WriteBlob(Stream stream, byte[] value)
	{
		WriteInt32(stream, value.Length);
		stream.Write(value);
		WriteZeros(stream, ((value.Length + 3) & ~3) - value.Length);
	}

	private static void WriteZeros(Stream stream, int count)
	{
		for (int i = 0; i < count; i++)
		{
			stream.WriteByte(0);
		}
	}
}

/// <summary>
/// Reads the OSC binary form front to back; every read checks it stays inside the data.
/// </summary>
internal ref struct OscReader
{
	private readonly ReadOnlySpan<byte> _data;

	public int Position;

	public OscReader(ReadOnlySpan<byte> data)
	{
		_data = data;
		Position = 0;
	}

	public bool AtEnd => Position >= _data.Length;

	public ReadOnlySpan<byte> Take(int count)
	{
		if (count < 0 || count > _data.Length - Position)
		{
			throw new InvalidDataException("OSC packet ends early");
		}
		ReadOnlySpan<byte> span = _data.Slice(Position, count);
		Position += count;
		return span;
	}

	public int ReadInt32() => BinaryPrimitives.ReadInt32BigEndian(Take(4));

	public long ReadInt64() => BinaryPrimitives.ReadInt64BigEndian(Take(8));

	public string ReadString()
	{
		int end = _data.Slice(Position).IndexOf((byte)0);
		if (end < 0)
		{
			throw new InvalidDataException("OSC string is not terminated");
		}
		string value = Encoding.UTF8.GetString(_data.Slice(Position, end));
		Take((end + 4) & ~3);
		return value;
	}

	public byte[] ReadBlob()
	{
		int length = ReadInt32();
		byte[] value = Take(length).ToArray();
		Take(((length + 3) & ~3) - length);
		return value;
	}
}
