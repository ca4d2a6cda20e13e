// Replacement for Elements.Core: BinaryExtensions, BinaryWriter/BinaryReader helpers for engine values
// and enums.
using System;
using System.IO;

namespace Elements.Core
{
	public static class BinaryExtensions
	{
		/// <summary>Writes x, y and z as three floats.</summary>
		public static void Write(this BinaryWriter writer, in float3 value)
		{
			writer.Write(value.x);
			writer.Write(value.y);
			writer.Write(value.z);
		}

		/// <summary>Reads what Write(float3) wrote.</summary>
		public static float3 Read3D_Single(this BinaryReader reader) => new float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());

		/// <summary>Writes x, y, z and w as four floats.</summary>
		public static void Write(this BinaryWriter writer, in floatQ value)
		{
			writer.Write(value.x);
			writer.Write(value.y);
			writer.Write(value.z);
			writer.Write(value.w);
		}

		/// <summary>Reads what Write(floatQ) wrote.</summary>
		public static floatQ ReadSingleQ(this BinaryReader reader) => new floatQ(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());

		/// <summary>Writes the date with its kind (DateTime.ToBinary).</summary>
		public static void Write(this BinaryWriter writer, DateTime value) => writer.Write(value.ToBinary());

		public static DateTime ReadDateTime(this BinaryReader reader) => DateTime.FromBinary(reader.ReadInt64());

		/// <summary>Writes the value 7 bits a byte, low bits first, the top bit marking that more follow.</summary>
		public static void Write7BitEncoded(this BinaryWriter writer, ulong value)
		{
			while (value >= 0x80)
			{
				writer.Write((byte)(value | 0x80));
				value >>= 7;
			}
			writer.Write((byte)value);
		}

		/// <summary>Reads a value written by Write7BitEncoded.</summary>
		public static ulong Read7BitEncoded(this BinaryReader reader)
		{
			ulong value = 0;
			for (int shift = 0; shift < 70; shift += 7)
			{
				byte b = reader.ReadByte();
				value |= (ulong)(b & 0x7F) << shift;
				if ((b & 0x80) == 0)
				{
					return value;
				}
			}
			throw new FormatException("Bad 7-bit encoded number");
		}

		/// <summary>Writes the enum's value, 7-bit encoded.</summary>
		public static void WriteEnumBinary<E>(this BinaryWriter writer, E value) where E : struct, Enum => writer.Write7BitEncoded(Convert.ToUInt64(value));

		/// <summary>Reads an enum written by WriteEnumBinary.</summary>
		public static E ReadEnumBinary<E>(this BinaryReader reader) where E : struct, Enum => (E)Enum.ToObject(typeof(E), reader.Read7BitEncoded());
	}
}
