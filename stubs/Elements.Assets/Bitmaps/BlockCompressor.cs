// Part of the replacement for Elements.Assets: block compression of 2D bitmaps (BC1, BC3, BC4, BC5, BC6H, BC7).
using System;
using Elements.Core;
using Renderite.Shared;

namespace Elements.Assets
{
	/// <summary>
	/// Encodes bitmaps into the BC block formats, every mip level, 4x4 pixels a block. The
	/// encoders fit each block's colors between its two most different pixels (BC7 in its mode 6),
	/// which is quick rather than the best quality.
	/// </summary>
	public static class BlockCompressor
	{
		public static bool CanCompress(TextureFormat format) => format is TextureFormat.BC1 or TextureFormat.BC3 or TextureFormat.BC4 or TextureFormat.BC5 or TextureFormat.BC6H or TextureFormat.BC7;

		public static Bitmap2D Compress(Bitmap2D source, TextureFormat format)
		{
			if (!CanCompress(format))
			{
				throw new NotSupportedException($"No encoder for {format}");
			}
			Bitmap2D result = new Bitmap2D(source.Size.x, source.Size.y, format, source.HasMipMaps, source.Profile, source.FlipY, source.OriginalFormat);
			int blockBytes = format is TextureFormat.BC1 or TextureFormat.BC4 ? 8 : 16;
			color32[] block = new color32[16];
			color[] hdr = new color[16];
			for (int level = 0; level < source.MipMapLevels; level++)
			{
				int2 size = source.MipMapSize(level);
				int blocksX = (size.x + 3) / 4, blocksY = (size.y + 3) / 4;
				Span<byte> data = result.RawData.Slice(result.MipLevelOrigin(level));
				for (int by = 0; by < blocksY; by++)
				{
					for (int bx = 0; bx < blocksX; bx++)
					{
						for (int i = 0; i < 16; i++)
						{
							// Edge blocks repeat the last row and column.
							hdr[i] = source.GetPixel(Math.Min(bx * 4 + i % 4, size.x - 1), Math.Min(by * 4 + i / 4, size.y - 1), level);
							block[i] = (color32)hdr[i];
						}
						Span<byte> output = data.Slice((by * blocksX + bx) * blockBytes, blockBytes);
						switch (format)
						{
							case TextureFormat.BC1:
								EncodeColor(block, output);
								break;
							case TextureFormat.BC3:
								EncodeChannel(block, 3, output);
								EncodeColor(block, output.Slice(8));
								break;
							case TextureFormat.BC4:
								EncodeChannel(block, 0, output);
								break;
							case TextureFormat.BC5:
								EncodeChannel(block, 0, output);
								EncodeChannel(block, 1, output.Slice(8));
								break;
							case TextureFormat.BC6H:
								EncodeHalfMode11(hdr, output);
								break;
							default:
								EncodeMode6(block, output);
								break;
						}
					}
				}
			}
			return result;
		}

		private static byte Channel(in color32 c, int channel) => channel switch { 0 => c.r, 1 => c.g, 2 => c.b, _ => c.a };

		private static ushort To565(int r, int g, int b) => (ushort)((r * 31 + 127) / 255 << 11 | (g * 63 + 127) / 255 << 5 | (b * 31 + 127) / 255);

		private static int3 From565(ushort c) => new int3((c >> 11) * 255 / 31, (c >> 5 & 63) * 255 / 63, (c & 31) * 255 / 31);

		// BC1: two 5:6:5 ends and a 2 bit index a pixel into them and the two colors between.
		private static void EncodeColor(color32[] block, Span<byte> output)
		{
			(int a, int b) = FarthestPair(block, 3);
			ushort c0 = To565(block[a].r, block[a].g, block[a].b), c1 = To565(block[b].r, block[b].g, block[b].b);
			uint indices = 0;
			if (c0 < c1)
			{
				(c0, c1) = (c1, c0);
			}
			if (c0 != c1)
			{
				int3 e0 = From565(c0), e1 = From565(c1);
				int3[] palette = { e0, e1, (e0 * 2 + e1) / 3, (e0 + e1 * 2) / 3 };
				for (int i = 0; i < 16; i++)
				{
					indices |= (uint)Nearest(palette, new int3(block[i].r, block[i].g, block[i].b)) << (i * 2);
				}
			}
			output[0] = (byte)c0;
			output[1] = (byte)(c0 >> 8);
			output[2] = (byte)c1;
			output[3] = (byte)(c1 >> 8);
			BitConverter.TryWriteBytes(output.Slice(4, 4), indices);
		}

		private static int Nearest(int3[] palette, in int3 c)
		{
			int best = 0, bestDistance = int.MaxValue;
			for (int i = 0; i < palette.Length; i++)
			{
				int3 d = palette[i] - c;
				int distance = d.x * d.x + d.y * d.y + d.z * d.z;
				if (distance < bestDistance)
				{
					best = i;
					bestDistance = distance;
				}
			}
			return best;
		}

		// BC4: one channel, two 8 bit ends and a 3 bit index a pixel into them and six between.
		private static void EncodeChannel(color32[] block, int channel, Span<byte> output)
		{
			int min = 255, max = 0;
			foreach (color32 c in block)
			{
				min = Math.Min(min, Channel(c, channel));
				max = Math.Max(max, Channel(c, channel));
			}
			ulong bits = (ulong)max | (ulong)min << 8;
			if (max > min)
			{
				for (int i = 0; i < 16; i++)
				{
					// Step 0 is the max end, 7 the min; codes 0 and 1 are the ends, 2..7 the steps between.
					int step = (int)MathF.Round((max - Channel(block[i], channel)) * 7f / (max - min));
					int code = step == 0 ? 0 : (step == 7 ? 1 : step + 1);
					bits |= (ulong)code << (16 + i * 3);
				}
			}
			BitConverter.TryWriteBytes(output.Slice(0, 8), bits);
		}

		// The two pixels farthest apart (in the first channels), the ends the others lie between.
		private static (int, int) FarthestPair(color32[] block, int channels)
		{
			(int, int) best = (0, 0);
			int bestDistance = -1;
			for (int i = 0; i < 16; i++)
			{
				for (int j = i + 1; j < 16; j++)
				{
					int distance = 0;
					for (int ch = 0; ch < channels; ch++)
					{
						int d = Channel(block[i], ch) - Channel(block[j], ch);
						distance += d * d;
					}
					if (distance > bestDistance)
					{
						best = (i, j);
						bestDistance = distance;
					}
				}
			}
			return best;
		}

		private static readonly int[] Weights4 = { 0, 4, 9, 13, 17, 21, 26, 30, 34, 38, 43, 47, 51, 55, 60, 64 };

		// BC7 mode 6: RGBA ends of 7 bits and a bit each, a 4 bit index a pixel.
		private static void EncodeMode6(color32[] block, Span<byte> output)
		{
			(int a, int b) = FarthestPair(block, 4);
			int[] hi = { block[a].r, block[a].g, block[a].b, block[a].a }, lo = { block[b].r, block[b].g, block[b].b, block[b].a };
			int[][] ends = { Quantize(hi, out int p0), Quantize(lo, out int p1) };
			int[] pbits = { p0, p1 };
			int[][] values = { Expand(ends[0], p0), Expand(ends[1], p1) };
			int[] indices = new int[16];
			for (int i = 0; i < 16; i++)
			{
				int best = 0, bestDistance = int.MaxValue;
				for (int w = 0; w < 16; w++)
				{
					int distance = 0;
					for (int ch = 0; ch < 4; ch++)
					{
						int v = ((64 - Weights4[w]) * values[0][ch] + Weights4[w] * values[1][ch] + 32) >> 6;
						int d = v - Channel(block[i], ch);
						distance += d * d;
					}
					if (distance < bestDistance)
					{
						best = w;
						bestDistance = distance;
					}
				}
				indices[i] = best;
			}
			// The first index has no top bit: swapping the ends keeps it under 8.
			if (indices[0] >= 8)
			{
				(ends[0], ends[1]) = (ends[1], ends[0]);
				(pbits[0], pbits[1]) = (pbits[1], pbits[0]);
				for (int i = 0; i < 16; i++)
				{
					indices[i] = 15 - indices[i];
				}
			}
			byte[] bytes = new byte[16];
			int position = 0;
			void Write(int value, int count)
			{
				for (int b = 0; b < count; b++, position++)
				{
					if ((value >> b & 1) != 0)
					{
						bytes[position >> 3] |= (byte)(1 << (position & 7));
					}
				}
			}
			Write(1 << 6, 7);
			for (int ch = 0; ch < 4; ch++)
			{
				Write(ends[0][ch], 7);
				Write(ends[1][ch], 7);
			}
			Write(pbits[0], 1);
			Write(pbits[1], 1);
			Write(indices[0], 3);
			for (int i = 1; i < 16; i++)
			{
				Write(indices[i], 4);
			}
			bytes.CopyTo(output);
		}

		// BC6H unsigned mode 11: RGB ends of 10 bits, a 4 bit index a pixel. The ends are kept as
		// the decoder widens them (about 64 / 31 of a half's bits, which it scales back by 31 / 64).
		private static void EncodeHalfMode11(color[] block, Span<byte> output)
		{
			int[][] pixels = new int[16][];
			for (int i = 0; i < 16; i++)
			{
				pixels[i] = new int[3];
				for (int ch = 0; ch < 3; ch++)
				{
					float v = ch == 0 ? block[i].r : ch == 1 ? block[i].g : block[i].b;
					pixels[i][ch] = BitConverter.HalfToUInt16Bits((Half)Math.Clamp(v, 0f, 65504f)) * 64 / 31;
				}
			}
			int a = 0, b = 0;
			long farthest = -1;
			for (int i = 0; i < 16; i++)
			{
				for (int j = i + 1; j < 16; j++)
				{
					long distance = 0;
					for (int ch = 0; ch < 3; ch++)
					{
						long d = pixels[i][ch] - pixels[j][ch];
						distance += d * d;
					}
					if (distance > farthest)
					{
						(a, b, farthest) = (i, j, distance);
					}
				}
			}
			int[][] ends = new int[2][];
			int[][] values = new int[2][];
			for (int e = 0; e < 2; e++)
			{
				ends[e] = new int[3];
				values[e] = new int[3];
				for (int ch = 0; ch < 3; ch++)
				{
					int q = Math.Min(pixels[e == 0 ? a : b][ch] >> 6, 1023);
					ends[e][ch] = q;
					values[e][ch] = q == 0 ? 0 : q == 1023 ? 0xFFFF : ((q << 16) + 0x8000) >> 10;
				}
			}
			int[] indices = new int[16];
			for (int i = 0; i < 16; i++)
			{
				long bestDistance = long.MaxValue;
				for (int w = 0; w < 16; w++)
				{
					long distance = 0;
					for (int ch = 0; ch < 3; ch++)
					{
						long d = ((64 - Weights4[w]) * values[0][ch] + Weights4[w] * values[1][ch] + 32 >> 6) - pixels[i][ch];
						distance += d * d;
					}
					if (distance < bestDistance)
					{
						indices[i] = w;
						bestDistance = distance;
					}
				}
			}
			if (indices[0] >= 8)
			{
				(ends[0], ends[1]) = (ends[1], ends[0]);
				for (int i = 0; i < 16; i++)
				{
					indices[i] = 15 - indices[i];
				}
			}
			byte[] bytes = new byte[16];
			int position = 0;
			void Write(int value, int count)
			{
				for (int bit = 0; bit < count; bit++, position++)
				{
					if ((value >> bit & 1) != 0)
					{
						bytes[position >> 3] |= (byte)(1 << (position & 7));
					}
				}
			}
			Write(0b00011, 5);
			for (int e = 0; e < 2; e++)
			{
				for (int ch = 0; ch < 3; ch++)
				{
					Write(ends[e][ch], 10);
				}
			}
			Write(indices[0], 3);
			for (int i = 1; i < 16; i++)
			{
				Write(indices[i], 4);
			}
			bytes.CopyTo(output);
		}

		// Seven bits a channel and one shared low bit, the low bit most of the channels have.
		private static int[] Quantize(int[] value, out int pbit)
		{
			int ones = 0;
			foreach (int v in value)
			{
				ones += v & 1;
			}
			pbit = ones >= 2 ? 1 : 0;
			int[] q = new int[4];
			for (int ch = 0; ch < 4; ch++)
			{
				q[ch] = Math.Clamp((value[ch] - pbit + 1) >> 1, 0, 127);
			}
			return q;
		}

		private static int[] Expand(int[] q, int pbit) => new[] { q[0] << 1 | pbit, q[1] << 1 | pbit, q[2] << 1 | pbit, q[3] << 1 | pbit };
	}
}
