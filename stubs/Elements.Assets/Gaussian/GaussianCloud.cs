// Replacement for Elements.Assets' GaussianCloud (with GaussianColorType, GaussianCloudEncoding, PixelRGB_Float): a cloud of gaussian splats (positions, rotations, scales, opacities, colors or spherical harmonics) read from and written to PLY, SPZ and the engine's own splat files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>A pixel of three float channels.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PixelRGB_Float
	{
		public float r;
		public float g;
		public float b;

		public PixelRGB_Float(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	/// <summary>What the color data of a splat holds.</summary>
	public enum GaussianColorType
	{
		/// <summary>One color per splat (a PixelRGB_Float).</summary>
		Flat,
		/// <summary>Spherical harmonics up to band 3 (SphericalHarmonicsL3&lt;PixelRGB_Float&gt;): the color seen from each direction.</summary>
		PolynomialProfile
	}

	/// <summary>The file format a cloud was read from.</summary>
	public enum GaussianCloudEncoding
	{
		/// <summary>The engine's own splat file (uncompressed floats).</summary>
		Native,
		PLY,
		SPZ
	}

	public static class GaussianCloudEncodingExtensions
	{
		public static string GetExtension(this GaussianCloudEncoding encoding) => encoding switch
		{
			GaussianCloudEncoding.PLY => "ply",
			GaussianCloudEncoding.SPZ => "spz",
			_ => "frsplt"
		};
	}

	/// <summary>
	/// Gaussian splats. Scales are linear (not logarithmic), alphas 0..1. Band 0 of the colors is
	/// the view-independent color (0..1); higher bands are spherical harmonic coefficients of it.
	/// Each attribute lives in a backing buffer (from the allocator when one is given).
	/// </summary>
	public class GaussianCloud : IDisposable
	{
		private const float SH_C0 = 0.28209479177387814f;

		private static readonly byte[] NATIVE_MAGIC = Encoding.ASCII.GetBytes("FRSPLT01");

		private readonly IBackingBufferAllocator _allocator;

		public int SplatCount { get; private set; }

		public GaussianColorType ColorType { get; }

		public GaussianCloudEncoding OriginalEncoding { get; private set; }

		public IBackingMemoryBuffer PositionsBuffer { get; private set; }

		public IBackingMemoryBuffer RotationsBuffer { get; private set; }

		public IBackingMemoryBuffer ScalesBuffer { get; private set; }

		public IBackingMemoryBuffer AlphasBuffer { get; private set; }

		public IBackingMemoryBuffer ColorDataBuffer { get; private set; }

		/// <summary>Bytes of color data per splat.</summary>
		public int ColorStride => ColorType == GaussianColorType.Flat ? 12 : 16 * 12;

		public Span<float3> Positions => View<float3>(PositionsBuffer);

		public Span<floatQ> Rotations => View<floatQ>(RotationsBuffer);

		public Span<float3> Scales => View<float3>(ScalesBuffer);

		public Span<float> Alphas => View<float>(AlphasBuffer);

		public Span<byte> RawColorData => ColorDataBuffer == null ? Span<byte>.Empty : ColorDataBuffer.RawData.Slice(0, SplatCount * ColorStride);

		public long MemoryUsageBytes => (long)SplatCount * (12 + 16 + 12 + 4 + ColorStride);

		public GaussianCloud(int count, GaussianColorType colorType, IBackingBufferAllocator allocator = null)
		{
			ColorType = colorType;
			_allocator = allocator;
			SetCount(count);
		}

		/// <summary>A copy of another cloud.</summary>
		public GaussianCloud(GaussianCloud source, IBackingBufferAllocator allocator)
			: this(source.SplatCount, source.ColorType, allocator)
		{
			OriginalEncoding = source.OriginalEncoding;
			source.Positions.CopyTo(Positions);
			source.Rotations.CopyTo(Rotations);
			source.Scales.CopyTo(Scales);
			source.Alphas.CopyTo(Alphas);
			source.RawColorData.CopyTo(RawColorData);
		}

		public GaussianCloud(string path)
			: this(File.ReadAllBytes(path), null)
		{
		}

		/// <summary>Reads a cloud in any of the encodings (told apart by their first bytes).</summary>
		public GaussianCloud(Stream stream, IBackingBufferAllocator allocator)
			: this(ReadAll(stream), allocator)
		{
		}

		private GaussianCloud(byte[] data, IBackingBufferAllocator allocator)
			: this(0, DetectColorType(data), allocator)
		{
			if (StartsWith(data, NATIVE_MAGIC))
			{
				ReadNative(data);
			}
			else if (StartsWith(data, Encoding.ASCII.GetBytes("ply")))
			{
				ReadPLY(data);
			}
			else if (data.Length > 2 && data[0] == 0x1f && data[1] == 0x8b)
			{
				ReadSPZ(data);
			}
			else
			{
				throw new FormatException("Unknown gaussian splat format");
			}
		}

		public static GaussianCloud LoadFromPLY(string file, IProgress<float> progress = null)
		{
			GaussianCloud cloud = new GaussianCloud(file);
			progress?.Report(1f);
			if (cloud.OriginalEncoding != GaussianCloudEncoding.PLY)
			{
				throw new FormatException("Not a PLY file: " + file);
			}
			return cloud;
		}

		private static byte[] ReadAll(Stream stream)
		{
			using MemoryStream memory = new MemoryStream();
			stream.CopyTo(memory);
			return memory.ToArray();
		}

		private static bool StartsWith(byte[] data, byte[] prefix)
		{
			if (data.Length < prefix.Length)
			{
				return false;
			}
			for (int i = 0; i < prefix.Length; i++)
			{
				if (data[i] != prefix[i])
				{
					return false;
				}
			}
			return true;
		}

		private Span<T> View<T>(IBackingMemoryBuffer buffer) where T : unmanaged
		{
			return buffer == null ? Span<T>.Empty : MemoryMarshal.Cast<byte, T>(buffer.RawData).Slice(0, SplatCount);
		}

		/// <summary>The color data as values of T, which must be as large as a splat's color data.</summary>
		public Span<T> ColorData<T>() where T : unmanaged
		{
			if (Unsafe.SizeOf<T>() != ColorStride)
			{
				throw new ArgumentException($"{typeof(T)} doesn't match the {ColorType} color data of {ColorStride} bytes");
			}
			return MemoryMarshal.Cast<byte, T>(RawColorData);
		}

		/// <summary>Sets the number of splats; the splats kept keep their data.</summary>
		public void SetCount(int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(count));
			}
			int kept = Math.Min(count, SplatCount);
			PositionsBuffer = Resize(PositionsBuffer, 12, count, kept);
			RotationsBuffer = Resize(RotationsBuffer, 16, count, kept);
			ScalesBuffer = Resize(ScalesBuffer, 12, count, kept);
			AlphasBuffer = Resize(AlphasBuffer, 4, count, kept);
			ColorDataBuffer = Resize(ColorDataBuffer, ColorStride, count, kept);
			SplatCount = count;
		}

		private IBackingMemoryBuffer Resize(IBackingMemoryBuffer buffer, int stride, int count, int kept)
		{
			int bytes = Math.Max(4, count * stride);
			if (buffer != null && buffer.SizeBytes >= bytes)
			{
				return buffer;
			}
			IBackingMemoryBuffer result = ManagedMemoryBuffer.Allocate(bytes, _allocator);
			result.RawData.Clear();
			if (buffer != null)
			{
				buffer.RawData.Slice(0, kept * stride).CopyTo(result.RawData);
				buffer.Dispose();
			}
			return result;
		}

		/// <summary>The base color of a splat (band 0 of its colors).</summary>
		public color GetColor(int index)
		{
			PixelRGB_Float p = MemoryMarshal.Read<PixelRGB_Float>(RawColorData.Slice(index * ColorStride));
			return new color(p.r, p.g, p.b, Alphas[index]);
		}

		public void SetColor(int index, in color c)
		{
			PixelRGB_Float p = new PixelRGB_Float(c.r, c.g, c.b);
			MemoryMarshal.Write(RawColorData.Slice(index * ColorStride), in p);
		}

		/// <summary>The 8 corners of a splat's box: its 3 sigma extents along its rotated axes.</summary>
		public void CalculateSplatBoundingPoints(int index, Span<float3> points)
		{
			float3 position = Positions[index];
			floatQ rotation = Rotations[index];
			float3 extent = Scales[index] * 3f;
			for (int i = 0; i < 8; i++)
			{
				float3 corner = new float3((i & 1) == 0 ? -extent.x : extent.x, (i & 2) == 0 ? -extent.y : extent.y, (i & 4) == 0 ? -extent.z : extent.z);
				points[i] = position + rotation * corner;
			}
		}

		/// <summary>The box of the splat centers, and the box of their extents.</summary>
		public void CalculateBoundingBoxes(out BoundingBox centers, out BoundingBox expanded)
		{
			centers = BoundingBox.Empty();
			expanded = BoundingBox.Empty();
			Span<float3> corners = stackalloc float3[8];
			Span<float3> positions = Positions;
			for (int i = 0; i < SplatCount; i++)
			{
				float3 p = positions[i];
				centers.Encapsulate(ref p);
				CalculateSplatBoundingPoints(i, corners);
				for (int c = 0; c < 8; c++)
				{
					expanded.Encapsulate(ref corners[c]);
				}
			}
		}

		/// <summary>A new cloud of the splats (in order) for which keep is true; progress (0..1) is reported every 65536 splats.</summary>
		public GaussianCloud Filter(Func<int, bool> keep, IProgress<float> progress = null)
		{
			List<int> kept = new List<int>();
			for (int i = 0; i < SplatCount; i++)
			{
				if ((i & 0xFFFF) == 0)
				{
					progress?.Report((float)i / SplatCount);
				}
				if (keep(i))
				{
					kept.Add(i);
				}
			}
			GaussianCloud result = new GaussianCloud(kept.Count, ColorType, _allocator) { OriginalEncoding = OriginalEncoding };
			int stride = ColorStride;
			for (int i = 0; i < kept.Count; i++)
			{
				int s = kept[i];
				result.Positions[i] = Positions[s];
				result.Rotations[i] = Rotations[s];
				result.Scales[i] = Scales[s];
				result.Alphas[i] = Alphas[s];
				RawColorData.Slice(s * stride, stride).CopyTo(result.RawColorData.Slice(i * stride, stride));
			}
			return result;
		}

		/// <summary>The splats whose centers lie inside a box (turned by orientation about its center); the rest are clipped away.</summary>
		public GaussianCloud ClipWithBoundingBox(BoundingBox bounds, floatQ orientation, IProgress<float> progress = null)
		{
			floatQ inverse = orientation.Inverted;
			float3 center = bounds.Center;
			BoundingBox local = new BoundingBox(bounds.min - center, bounds.max - center);
			return Filter(i => local.Contains(inverse * (Positions[i] - center)), progress);
		}

		public GaussianCloud ClipWithBoundingBox(BoundingBox bounds, IProgress<float> progress = null) => ClipWithBoundingBox(bounds, floatQ.Identity, progress);

		/// <summary>The splats whose centers lie inside a sphere.</summary>
		public GaussianCloud ClipWithSphere(float3 center, float radius, IProgress<float> progress = null)
		{
			float squared = radius * radius;
			return Filter(i => (Positions[i] - center).SqrMagnitude <= squared, progress);
		}

		/// <summary>The splats whose centers lie inside an upright (along its rotated y) cylinder centered on center.</summary>
		public GaussianCloud ClipWithCylinder(float3 center, float radius, float height, floatQ orientation, IProgress<float> progress = null)
		{
			floatQ inverse = orientation.Inverted;
			float squared = radius * radius;
			return Filter(i =>
			{
				float3 p = inverse * (Positions[i] - center);
				return MathF.Abs(p.y) <= height * 0.5f && p.x * p.x + p.z * p.z <= squared;
			}, progress);
		}

		/// <summary>Colors every splat by its index along a hue wheel (band 0; the other bands cleared).</summary>
		public GaussianCloud ColorSplatsByIndex()
		{
			RawColorData.Clear();
			for (int i = 0; i < SplatCount; i++)
			{
				SetColor(i, new ColorHSV(SplatCount > 1 ? (float)i / SplatCount : 0f, 1f, 1f).ToRGB());
			}
			return this;
		}

		private static GaussianColorType DetectColorType(byte[] data)
		{
			if (StartsWith(data, NATIVE_MAGIC))
			{
				return (GaussianColorType)data[NATIVE_MAGIC.Length];
			}
			if (StartsWith(data, Encoding.ASCII.GetBytes("ply")))
			{
				string header = Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 8192));
				return header.Contains("f_rest_0") ? GaussianColorType.PolynomialProfile : GaussianColorType.Flat;
			}
			if (data.Length > 2 && data[0] == 0x1f && data[1] == 0x8b)
			{
				byte[] header = new byte[16];
				using GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
				gzip.ReadExactly(header, 0, 16);
				return header[12] > 0 ? GaussianColorType.PolynomialProfile : GaussianColorType.Flat;
			}
			return GaussianColorType.Flat;
		}

		/// <summary>The higher band coefficient c (1..15) of a splat's channel, 0 for flat colors.</summary>
		private float GetSH(int splat, int coefficient, int channel)
		{
			return ColorType == GaussianColorType.Flat ? 0f : MemoryMarshal.Read<float>(RawColorData.Slice(splat * ColorStride + (coefficient * 3 + channel) * 4));
		}

		private void SetSH(int splat, int coefficient, int channel, float value)
		{
			if (ColorType != GaussianColorType.Flat)
			{
				MemoryMarshal.Write(RawColorData.Slice(splat * ColorStride + (coefficient * 3 + channel) * 4), in value);
			}
		}

		private static float Sigmoid(float x) => 1f / (1f + MathF.Exp(-x));

		private static float Logit(float p)
		{
			p = Math.Clamp(p, 1e-6f, 1f - 1e-6f);
			return MathF.Log(p / (1f - p));
		}

		// ---- The engine's own format: magic, color type, count, then the buffers as they are. ----

		private void ReadNative(byte[] data)
		{
			int count = BitConverter.ToInt32(data, NATIVE_MAGIC.Length + 1);
			SetCount(count);
			int offset = NATIVE_MAGIC.Length + 5;
			foreach (IBackingMemoryBuffer buffer in new[] { PositionsBuffer, RotationsBuffer, ScalesBuffer, AlphasBuffer, ColorDataBuffer })
			{
				int bytes = buffer == ColorDataBuffer ? count * ColorStride : buffer == RotationsBuffer ? count * 16 : buffer == AlphasBuffer ? count * 4 : count * 12;
				new ReadOnlySpan<byte>(data, offset, bytes).CopyTo(buffer.RawData);
				offset += bytes;
			}
			OriginalEncoding = GaussianCloudEncoding.Native;
		}

		/// <summary>Writes the cloud in the engine's own format.</summary>
		public void WriteNative(Stream stream)
		{
			stream.Write(NATIVE_MAGIC);
			stream.WriteByte((byte)ColorType);
			stream.Write(BitConverter.GetBytes(SplatCount));
			stream.Write(MemoryMarshal.AsBytes(Positions));
			stream.Write(MemoryMarshal.AsBytes(Rotations));
			stream.Write(MemoryMarshal.AsBytes(Scales));
			stream.Write(MemoryMarshal.AsBytes(Alphas));
			stream.Write(RawColorData);
		}

		/// <summary>Writes the cloud in the format an extension names (ply, spz, or the engine's own).</summary>
		public void Save(string path, string extension)
		{
			switch (extension.TrimStart('.').ToLowerInvariant())
			{
				case "ply":
					WriteToPLY(path);
					break;
				case "spz":
					WriteToSPZ(path);
					break;
				default:
					using (FileStream stream = File.Create(path))
					{
						WriteNative(stream);
					}
					break;
			}
		}

		// ---- PLY (the usual 3D gaussian splatting layout: log scales, logit opacities, SH coefficients). ----

		private void ReadPLY(byte[] data)
		{
			int headerEnd = IndexOf(data, Encoding.ASCII.GetBytes("end_header\n"));
			if (headerEnd < 0)
			{
				throw new FormatException("PLY header has no end");
			}
			string[] lines = Encoding.ASCII.GetString(data, 0, headerEnd).Split('\n');
			int count = 0;
			bool inVertex = false;
			bool ascii = false;
			List<(string name, string type)> properties = new List<(string, string)>();
			foreach (string raw in lines)
			{
				string[] parts = raw.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0)
				{
					continue;
				}
				if (parts[0] == "format")
				{
					ascii = parts[1] == "ascii";
					if (parts[1] == "binary_big_endian")
					{
						throw new NotSupportedException("Big endian PLY files aren't supported");
					}
				}
				else if (parts[0] == "element")
				{
					inVertex = parts[1] == "vertex";
					if (inVertex)
					{
						count = int.Parse(parts[2], CultureInfo.InvariantCulture);
					}
				}
				else if (parts[0] == "property" && inVertex)
				{
					properties.Add((parts[parts.Length - 1], parts[1]));
				}
			}
			SetCount(count);
			Dictionary<string, int> index = new Dictionary<string, int>();
			for (int i = 0; i < properties.Count; i++)
			{
				index[properties[i].name] = i;
			}
			float[] values = new float[properties.Count];
			int offset = headerEnd + "end_header\n".Length;
			string[] asciiLines = ascii ? Encoding.ASCII.GetString(data, offset, data.Length - offset).Split('\n', StringSplitOptions.RemoveEmptyEntries) : null;
			float Get(string name, float fallback = 0f) => index.TryGetValue(name, out int i) ? values[i] : fallback;
			for (int s = 0; s < count; s++)
			{
				if (ascii)
				{
					string[] parts = asciiLines[s].Split(' ', StringSplitOptions.RemoveEmptyEntries);
					for (int p = 0; p < values.Length; p++)
					{
						values[p] = float.Parse(parts[p], CultureInfo.InvariantCulture);
					}
				}
				else
				{
					for (int p = 0; p < values.Length; p++)
					{
						values[p] = ReadBinary(data, ref offset, properties[p].type);
					}
				}
				Positions[s] = new float3(Get("x"), Get("y"), Get("z"));
				Rotations[s] = new floatQ(Get("rot_1"), Get("rot_2"), Get("rot_3"), Get("rot_0", 1f)).Normalized;
				Scales[s] = new float3(MathF.Exp(Get("scale_0")), MathF.Exp(Get("scale_1")), MathF.Exp(Get("scale_2")));
				Alphas[s] = index.ContainsKey("opacity") ? Sigmoid(Get("opacity")) : 1f;
				if (index.ContainsKey("f_dc_0"))
				{
					SetColor(s, new color(0.5f + SH_C0 * Get("f_dc_0"), 0.5f + SH_C0 * Get("f_dc_1"), 0.5f + SH_C0 * Get("f_dc_2")));
				}
				else
				{
					SetColor(s, new color(Get("red") / 255f, Get("green") / 255f, Get("blue") / 255f));
				}
				// f_rest holds all of a channel's coefficients, then the next channel's.
				int restPerChannel = 0;
				while (index.ContainsKey("f_rest_" + ((restPerChannel + 1) * 3 - 1)))
				{
					restPerChannel++;
				}
				for (int c = 0; c < Math.Min(15, restPerChannel); c++)
				{
					for (int ch = 0; ch < 3; ch++)
					{
						SetSH(s, c + 1, ch, Get("f_rest_" + (ch * restPerChannel + c)));
					}
				}
			}
			OriginalEncoding = GaussianCloudEncoding.PLY;
		}

		private static float ReadBinary(byte[] data, ref int offset, string type)
		{
			float value;
			switch (type)
			{
				case "double":
				case "float64":
					value = (float)BitConverter.ToDouble(data, offset);
					offset += 8;
					break;
				case "uchar":
				case "uint8":
					value = data[offset];
					offset += 1;
					break;
				case "char":
				case "int8":
					value = (sbyte)data[offset];
					offset += 1;
					break;
				case "short":
				case "int16":
					value = BitConverter.ToInt16(data, offset);
					offset += 2;
					break;
				case "ushort":
				case "uint16":
					value = BitConverter.ToUInt16(data, offset);
					offset += 2;
					break;
				case "int":
				case "int32":
					value = BitConverter.ToInt32(data, offset);
					offset += 4;
					break;
				case "uint":
				case "uint32":
					value = BitConverter.ToUInt32(data, offset);
					offset += 4;
					break;
				default:
					value = BitConverter.ToSingle(data, offset);
					offset += 4;
					break;
			}
			return value;
		}

		private static int IndexOf(byte[] data, byte[] pattern)
		{
			for (int i = 0; i + pattern.Length <= data.Length && i < 65536; i++)
			{
				int j = 0;
				while (j < pattern.Length && data[i + j] == pattern[j])
				{
					j++;
				}
				if (j == pattern.Length)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>Writes a binary PLY file in the usual gaussian splatting layout.</summary>
		public void WriteToPLY(string path)
		{
			int rest = ColorType == GaussianColorType.Flat ? 0 : 15;
			StringBuilder header = new StringBuilder();
			header.Append("ply\nformat binary_little_endian 1.0\nelement vertex ").Append(SplatCount).Append('\n');
			foreach (string name in new[] { "x", "y", "z", "f_dc_0", "f_dc_1", "f_dc_2" })
			{
				header.Append("property float ").Append(name).Append('\n');
			}
			for (int i = 0; i < rest * 3; i++)
			{
				header.Append("property float f_rest_").Append(i).Append('\n');
			}
			foreach (string name in new[] { "opacity", "scale_0", "scale_1", "scale_2", "rot_0", "rot_1", "rot_2", "rot_3" })
			{
				header.Append("property float ").Append(name).Append('\n');
			}
			header.Append("end_header\n");
			using FileStream file = File.Create(path);
			using BinaryWriter writer = new BinaryWriter(file);
			writer.Write(Encoding.ASCII.GetBytes(header.ToString()));
			for (int s = 0; s < SplatCount; s++)
			{
				float3 p = Positions[s];
				color c = GetColor(s);
				writer.Write(p.x);
				writer.Write(p.y);
				writer.Write(p.z);
				writer.Write((c.r - 0.5f) / SH_C0);
				writer.Write((c.g - 0.5f) / SH_C0);
				writer.Write((c.b - 0.5f) / SH_C0);
				for (int ch = 0; ch < 3; ch++)
				{
					for (int k = 0; k < rest; k++)
					{
						writer.Write(GetSH(s, k + 1, ch));
					}
				}
				float3 scale = Scales[s];
				floatQ q = Rotations[s];
				writer.Write(Logit(Alphas[s]));
				writer.Write(MathF.Log(MathF.Max(scale.x, 1e-12f)));
				writer.Write(MathF.Log(MathF.Max(scale.y, 1e-12f)));
				writer.Write(MathF.Log(MathF.Max(scale.z, 1e-12f)));
				writer.Write(q.w);
				writer.Write(q.x);
				writer.Write(q.y);
				writer.Write(q.z);
			}
		}

		// ---- SPZ (gzip of: header, 24-bit fixed point positions, alphas, colors, scales, rotations, SH, each quantized to bytes). ----

		private const uint SPZ_MAGIC = 0x5053474e;

		private const float SPZ_COLOR_SCALE = 0.15f;

		private void ReadSPZ(byte[] data)
		{
			using GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
			using BinaryReader reader = new BinaryReader(gzip);
			if (reader.ReadUInt32() != SPZ_MAGIC)
			{
				throw new FormatException("Not an SPZ file");
			}
			uint version = reader.ReadUInt32();
			int count = reader.ReadInt32();
			int shDegree = reader.ReadByte();
			int fractionalBits = reader.ReadByte();
			reader.ReadByte();
			reader.ReadByte();
			if (version < 2)
			{
				throw new NotSupportedException("SPZ version " + version + " isn't supported");
			}
			SetCount(count);
			float fixedScale = 1f / (1 << fractionalBits);
			for (int s = 0; s < count; s++)
			{
				float3 p = default;
				for (int a = 0; a < 3; a++)
				{
					int v = reader.ReadByte() | reader.ReadByte() << 8 | reader.ReadByte() << 16;
					v = (v << 8) >> 8;
					p = a == 0 ? new float3(v * fixedScale, p.y, p.z) : a == 1 ? new float3(p.x, v * fixedScale, p.z) : new float3(p.x, p.y, v * fixedScale);
				}
				Positions[s] = p;
			}
			for (int s = 0; s < count; s++)
			{
				Alphas[s] = reader.ReadByte() / 255f;
			}
			for (int s = 0; s < count; s++)
			{
				float r = reader.ReadByte(), g = reader.ReadByte(), b = reader.ReadByte();
				SetColor(s, new color(0.5f + SH_C0 * ((r / 255f - 0.5f) / SPZ_COLOR_SCALE), 0.5f + SH_C0 * ((g / 255f - 0.5f) / SPZ_COLOR_SCALE), 0.5f + SH_C0 * ((b / 255f - 0.5f) / SPZ_COLOR_SCALE)));
			}
			for (int s = 0; s < count; s++)
			{
				float x = reader.ReadByte(), y = reader.ReadByte(), z = reader.ReadByte();
				Scales[s] = new float3(MathF.Exp(x / 16f - 10f), MathF.Exp(y / 16f - 10f), MathF.Exp(z / 16f - 10f));
			}
			for (int s = 0; s < count; s++)
			{
				float x = reader.ReadByte() / 127.5f - 1f, y = reader.ReadByte() / 127.5f - 1f, z = reader.ReadByte() / 127.5f - 1f;
				float w = MathF.Sqrt(MathF.Max(0f, 1f - x * x - y * y - z * z));
				Rotations[s] = new floatQ(x, y, z, w).Normalized;
			}
			int coefficients = SHCoefficients(shDegree);
			for (int s = 0; s < count; s++)
			{
				for (int k = 0; k < coefficients; k++)
				{
					for (int ch = 0; ch < 3; ch++)
					{
						float value = (reader.ReadByte() - 128f) / 128f;
						if (k < 15)
						{
							SetSH(s, k + 1, ch, value);
						}
					}
				}
			}
			OriginalEncoding = GaussianCloudEncoding.SPZ;
		}

		private static int SHCoefficients(int degree) => degree switch
		{
			1 => 3,
			2 => 8,
			3 => 15,
			_ => 0
		};

		/// <summary>Writes a gzip SPZ file (version 2, 12 fractional bits).</summary>
		public void WriteToSPZ(string path)
		{
			const int FRACTIONAL_BITS = 12;
			int shDegree = ColorType == GaussianColorType.Flat ? 0 : 3;
			using FileStream file = File.Create(path);
			using GZipStream gzip = new GZipStream(file, CompressionLevel.Optimal);
			using BinaryWriter writer = new BinaryWriter(gzip);
			writer.Write(SPZ_MAGIC);
			writer.Write(2u);
			writer.Write(SplatCount);
			writer.Write((byte)shDegree);
			writer.Write((byte)FRACTIONAL_BITS);
			writer.Write((byte)0);
			writer.Write((byte)0);
			for (int s = 0; s < SplatCount; s++)
			{
				float3 p = Positions[s];
				foreach (float v in new[] { p.x, p.y, p.z })
				{
					int fixedValue = (int)MathF.Round(v * (1 << FRACTIONAL_BITS));
					fixedValue = Math.Clamp(fixedValue, -(1 << 23), (1 << 23) - 1);
					writer.Write((byte)(fixedValue & 0xff));
					writer.Write((byte)(fixedValue >> 8 & 0xff));
					writer.Write((byte)(fixedValue >> 16 & 0xff));
				}
			}
			for (int s = 0; s < SplatCount; s++)
			{
				writer.Write(ToByte(Alphas[s] * 255f));
			}
			for (int s = 0; s < SplatCount; s++)
			{
				color c = GetColor(s);
				writer.Write(ToByte(((c.r - 0.5f) / SH_C0 * SPZ_COLOR_SCALE + 0.5f) * 255f));
				writer.Write(ToByte(((c.g - 0.5f) / SH_C0 * SPZ_COLOR_SCALE + 0.5f) * 255f));
				writer.Write(ToByte(((c.b - 0.5f) / SH_C0 * SPZ_COLOR_SCALE + 0.5f) * 255f));
			}
			for (int s = 0; s < SplatCount; s++)
			{
				float3 scale = Scales[s];
				writer.Write(ToByte((MathF.Log(MathF.Max(scale.x, 1e-12f)) + 10f) * 16f));
				writer.Write(ToByte((MathF.Log(MathF.Max(scale.y, 1e-12f)) + 10f) * 16f));
				writer.Write(ToByte((MathF.Log(MathF.Max(scale.z, 1e-12f)) + 10f) * 16f));
			}
			for (int s = 0; s < SplatCount; s++)
			{
				floatQ q = Rotations[s].Normalized;
				float sign = q.w < 0f ? -1f : 1f;
				writer.Write(ToByte((q.x * sign + 1f) * 127.5f));
				writer.Write(ToByte((q.y * sign + 1f) * 127.5f));
				writer.Write(ToByte((q.z * sign + 1f) * 127.5f));
			}
			int coefficients = SHCoefficients(shDegree);
			for (int s = 0; s < SplatCount; s++)
			{
				for (int k = 0; k < coefficients; k++)
				{
					for (int ch = 0; ch < 3; ch++)
					{
						writer.Write(ToByte(GetSH(s, k + 1, ch) * 128f + 128f));
					}
				}
			}
		}

		private static byte ToByte(float value) => (byte)Math.Clamp((int)MathF.Round(value), 0, 255);

		public void Dispose()
		{
			PositionsBuffer?.Dispose();
			RotationsBuffer?.Dispose();
			ScalesBuffer?.Dispose();
			AlphasBuffer?.Dispose();
			ColorDataBuffer?.Dispose();
			PositionsBuffer = RotationsBuffer = ScalesBuffer = AlphasBuffer = ColorDataBuffer = null;
			SplatCount = 0;
		}
	}
}
