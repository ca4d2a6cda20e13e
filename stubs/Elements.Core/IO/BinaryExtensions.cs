// Replacement for Elements.Core: BinaryExtensions, BinaryWriter/BinaryReader helpers for engine values.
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

		/// <summary>Writes the date with its kind (DateTime.ToBinary).</summary>
		public static void Write(this BinaryWriter writer, DateTime value) => writer.Write(value.ToBinary());

		public static DateTime ReadDateTime(this BinaryReader reader) => DateTime.FromBinary(reader.ReadInt64());
	}
}
