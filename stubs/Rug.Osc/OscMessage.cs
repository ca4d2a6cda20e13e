// Replacement for Rug.Osc's OscMessage: an address and its arguments, encoded and decoded in the
// OSC 1.0 message format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Rug.Osc;

/// <summary>
/// Arguments map to OSC type tags as: int 'i', long 'h', float 'f', double 'd', string 's',
/// OscSymbol 'S', byte[] 'b', char 'c', OscColor 'r', OscTimeTag 't', bool 'T'/'F', OscNull 'N'.
/// </summary>
public class OscMessage : OscPacket
{
	private readonly object[] _arguments;

	public string Address { get; }

	public int Count => _arguments.Length;

	public object this[int index] => _arguments[index];

	public OscMessage(string address, params object[] args)
	{
		ArgumentException.ThrowIfNullOrEmpty(address);
		Address = address;
		_arguments = args ?? Array.Empty<object>();
		foreach (object arg in _arguments)
		{
			// Checked here so a bad argument fails where the message is made, not where it is sent.
			TypeTag(arg);
		}
	}

	private static char TypeTag(object arg) => arg switch
	{
		int => 'i',
		long => 'h',
		float => 'f',
		double => 'd',
		string => 's',
		OscSymbol => 'S',
		byte[] => 'b',
		char => 'c',
		OscColor => 'r',
		OscTimeTag => 't',
		bool b => b ? 'T' : 'F',
		OscNull => 'N',
		_ => throw new ArgumentException("Unsupported OSC argument type: " + (arg?.GetType().ToString() ?? "null")),
	};

	internal override void Write(Stream stream)
	{
		WriteString(stream, Address);
		StringBuilder tags = new StringBuilder(",", _arguments.Length + 1);
		foreach (object arg in _arguments)
		{
			tags.Append(TypeTag(arg));
		}
		WriteString(stream, tags.ToString());
		foreach (object arg in _arguments)
		{
			switch (arg)
			{
				case int i:
					WriteInt32(stream, i);
					break;
				case long l:
					WriteInt64(stream, l);
					break;
				case float f:
					WriteInt32(stream, BitConverter.SingleToInt32Bits(f));
					break;
				case double d:
					WriteInt64(stream, BitConverter.DoubleToInt64Bits(d));
					break;
				case string s:
					WriteString(stream, s);
					break;
				case OscSymbol symbol:
					WriteString(stream, symbol.Value ?? "");
					break;
				case byte[] blob:
					WriteBlob(stream, blob);
					break;
				case char c:
					WriteInt32(stream, c);
					break;
				case OscColor color:
					WriteInt32(stream, (color.R << 24) | (color.G << 16) | (color.B << 8) | color.A);
					break;
				case OscTimeTag time:
					WriteInt64(stream, (long)time.Value);
					break;
			}
		}
	}

	/// <summary>
	/// A message with no type tag string (allowed by old senders) has no arguments.
	/// </summary>
	internal static OscMessage ReadMessage(ref OscReader reader)
	{
		string address = reader.ReadString();
		if (address.Length == 0 || address[0] != '/')
		{
			throw new InvalidDataException("OSC address must start with '/': " + address);
		}
		if (reader.AtEnd)
		{
			return new OscMessage(address);
		}
		string tags = reader.ReadString();
		if (tags.Length == 0 || tags[0] != ',')
		{
			throw new InvalidDataException("OSC type tag string must start with ','");
		}
		List<object> args = new List<object>(tags.Length - 1);
		for (int i = 1; i < tags.Length; i++)
		{
			args.Add(tags[i] switch
			{
				'i' => reader.ReadInt32(),
				'h' => reader.ReadInt64(),
				'f' => BitConverter.Int32BitsToSingle(reader.ReadInt32()),
				'd' => BitConverter.Int64BitsToDouble(reader.ReadInt64()),
				's' => reader.ReadString(),
				'S' => new OscSymbol(reader.ReadString()),
				'b' => reader.ReadBlob(),
				'c' => (char)reader.ReadInt32(),
				'r' => ReadColor(reader.ReadInt32()),
				't' => new OscTimeTag((ulong)reader.ReadInt64()),
				'T' => true,
				'F' => false,
				'N' => OscNull.Value,
				_ => throw new InvalidDataException($"Unsupported OSC type tag '{tags[i]}'"),
			});
		}
		return new OscMessage(address, args.ToArray());
	}

	private static OscColor ReadColor(int rgba) => new OscColor((byte)(rgba >> 24), (byte)(rgba >> 16), (byte)(rgba >> 8), (byte)rgba);

	public override string ToString() => Address + (Count > 0 ? ", " + string.Join(", ", _arguments) : "");
}
