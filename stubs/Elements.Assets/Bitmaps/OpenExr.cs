// Replacement for Elements.Assets' OpenEXR support (no served package writes EXR): reads and writes single-part scanline EXR files without compression, with half, float or uint channels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	internal static class OpenExr
	{
		public const int Magic = 20000630;

		private const int HalfType = 1;

		private const int FloatType = 2;

		/// <summary>
		/// Writes the first mip level as linear R, G, B (and A when the format has alpha) channels,
		/// float for float formats and half for the rest, the top row first.
		/// </summary>
		public static void Write(Bitmap2D bitmap, Stream stream)
		{
			int width = bitmap.Size.x;
			int height = bitmap.Size.y;
			int type = bitmap.Format is TextureFormat.RGBAFloat or TextureFormat.ARGBFloat ? FloatType : HalfType;
			int valueSize = type == FloatType ? 4 : 2;
			// The channel list is sorted by name, and each line holds the channels in that order.
			string channels = bitmap.Format.SupportsAlpha() ? "ABGR" : "BGR";
			using BinaryWriter writer = new BinaryWriter(stream, Encoding.ASCII, true);
			writer.Write(Magic);
			writer.Write(2);
			MemoryStream list = new MemoryStream();
			using (BinaryWriter w = new BinaryWriter(list, Encoding.ASCII, true))
			{
				foreach (char channel in channels)
				{
					w.Write((byte)channel);
					w.Write((byte)0);
					w.Write(type);
					w.Write(0);
					w.Write(1);
					w.Write(1);
				}
				w.Write((byte)0);
			}
			WriteAttribute(writer, "channels", "chlist", list.ToArray());
			WriteAttribute(writer, "compression", "compression", new byte[1]);
			byte[] window = new byte[16];
			BitConverter.TryWriteBytes(window.AsSpan(8), width - 1);
			BitConverter.TryWriteBytes(window.AsSpan(12), height - 1);
			WriteAttribute(writer, "dataWindow", "box2i", window);
			WriteAttribute(writer, "displayWindow", "box2i", window);
			WriteAttribute(writer, "lineOrder", "lineOrder", new byte[1]);
			WriteAttribute(writer, "pixelAspectRatio", "float", BitConverter.GetBytes(1f));
			WriteAttribute(writer, "screenWindowCenter", "v2f", new byte[8]);
			WriteAttribute(writer, "screenWindowWidth", "float", BitConverter.GetBytes(1f));
			writer.Write((byte)0);
			int lineBytes = width * channels.Length * valueSize;
			long first = writer.BaseStream.Position + 8L * height;
			for (int y = 0; y < height; y++)
			{
				writer.Write(first + (long)y * (8 + lineBytes));
			}
			for (int y = 0; y < height; y++)
			{
				writer.Write(y);
				writer.Write(lineBytes);
				int row = bitmap.FlipY ? height - 1 - y : y;
				foreach (char channel in channels)
				{
					for (int x = 0; x < width; x++)
					{
						color c = Bitmap.ConvertColor(bitmap.GetPixel(x, row), bitmap.Profile, ColorProfile.Linear);
						float value = channel switch { 'R' => c.r, 'G' => c.g, 'B' => c.b, _ => c.a };
						if (type == FloatType)
						{
							writer.Write(value);
						}
						else
						{
							writer.Write((Half)value);
						}
					}
				}
			}
		}

		private static void WriteAttribute(BinaryWriter writer, string name, string type, byte[] value)
		{
			writer.Write(Encoding.ASCII.GetBytes(name + "\0" + type + "\0"));
			writer.Write(value.Length);
			writer.Write(value);
		}

		/// <summary>
		/// Reads a file as Write writes it (any channel order, data window and pixel types) into a
		/// linear RGBAHalf bitmap (RGBAFloat when a channel is not half), the top row first. Missing
		/// colour channels read 0 and a missing alpha 1; channels other than R, G, B and A are skipped.
		/// </summary>
		public static Bitmap2D Read(byte[] data, string mime)
		{
			BinaryReader reader = new BinaryReader(new MemoryStream(data), Encoding.ASCII);
			if (reader.ReadInt32() != Magic)
			{
				throw new InvalidDataException("Not an EXR file");
			}
			int version = reader.ReadInt32();
			// Tiled (0x200), deep (0x800) and multi-part (0x1000) files are not read.
			if ((version & 0xFF) != 2 || (version & 0x1A00) != 0)
			{
				throw new NotSupportedException("Only single-part scanline EXR files are read");
			}
			List<(char name, int type)> channels = new List<(char, int)>();
			int compression = 0;
			int xMin = 0, yMin = 0, xMax = -1, yMax = -1;
			for (string name = ReadString(reader); name.Length > 0; name = ReadString(reader))
			{
				ReadString(reader);
				byte[] value = reader.ReadBytes(reader.ReadInt32());
				switch (name)
				{
					case "channels":
						BinaryReader list = new BinaryReader(new MemoryStream(value), Encoding.ASCII);
						for (string channel = ReadString(list); channel.Length > 0; channel = ReadString(list))
						{
							int type = list.ReadInt32();
							list.ReadBytes(4);
							if (list.ReadInt32() != 1 || list.ReadInt32() != 1)
							{
								throw new NotSupportedException("Subsampled EXR channels are not read");
							}
							channels.Add((channel.Length == 1 ? channel[0] : '\0', type));
						}
						break;
					case "compression":
						compression = value[0];
						break;
					case "dataWindow":
						xMin = BitConverter.ToInt32(value, 0);
						yMin = BitConverter.ToInt32(value, 4);
						xMax = BitConverter.ToInt32(value, 8);
						yMax = BitConverter.ToInt32(value, 12);
						break;
				}
			}
			if (compression != 0)
			{
				throw new NotSupportedException($"EXR compression {compression} is not read, only uncompressed files");
			}
			int width = xMax - xMin + 1;
			int height = yMax - yMin + 1;
			TextureFormat format = channels.TrueForAll(c => c.type == HalfType) ? TextureFormat.RGBAHalf : TextureFormat.RGBAFloat;
			Bitmap2D bitmap = new Bitmap2D(width, height, format, false, ColorProfile.Linear, true, mime);
			long[] offsets = new long[height];
			for (int i = 0; i < height; i++)
			{
				offsets[i] = reader.ReadInt64();
			}
			float[] line = new float[width * 4];
			foreach (long offset in offsets)
			{
				reader.BaseStream.Position = offset;
				int y = reader.ReadInt32() - yMin;
				reader.ReadInt32();
				for (int x = 0; x < width; x++)
				{
					line[x * 4] = line[x * 4 + 1] = line[x * 4 + 2] = 0f;
					line[x * 4 + 3] = 1f;
				}
				foreach ((char name, int type) in channels)
				{
					int index = name switch { 'R' => 0, 'G' => 1, 'B' => 2, 'A' => 3, _ => -1 };
					for (int x = 0; x < width; x++)
					{
						float value = type switch
						{
							HalfType => (float)reader.ReadHalf(),
							FloatType => reader.ReadSingle(),
							_ => reader.ReadUInt32()
						};
						if (index >= 0)
						{
							line[x * 4 + index] = value;
						}
					}
				}
				for (int x = 0; x < width; x++)
				{
					bitmap.SetPixel(x, y, new color(line[x * 4], line[x * 4 + 1], line[x * 4 + 2], line[x * 4 + 3]));
				}
			}
			return bitmap;
		}

		private static string ReadString(BinaryReader reader)
		{
			StringBuilder text = new StringBuilder();
			for (byte b = reader.ReadByte(); b != 0; b = reader.ReadByte())
			{
				text.Append((char)b);
			}
			return text.ToString();
		}
	}
}
