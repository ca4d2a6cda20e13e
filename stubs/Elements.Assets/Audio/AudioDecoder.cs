// Part of the Elements.Assets replacement: reading audio files into interleaved float samples (WAVE read here; Ogg Vorbis handed on to NVorbis, MP3 to NLayer) and writing WAVE.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using NLayer;
using NVorbis;

namespace Elements.Assets
{
	public static class AudioDecoder
	{
		private enum Kind
		{
			Wav,
			Ogg,
			Mp3
		}

		/// <summary>The kind of audio data, from its first bytes, else from the extension.</summary>
		private static Kind Detect(Stream stream, string extension)
		{
			byte[] head = new byte[12];
			long start = stream.Position;
			int n = stream.Read(head, 0, head.Length);
			stream.Position = start;
			if (n >= 12 && head[0] == 'R' && head[1] == 'I' && head[2] == 'F' && head[3] == 'F' && head[8] == 'W' && head[9] == 'A' && head[10] == 'V' && head[11] == 'E')
			{
				return Kind.Wav;
			}
			if (n >= 4 && head[0] == 'O' && head[1] == 'g' && head[2] == 'g' && head[3] == 'S')
			{
				return Kind.Ogg;
			}
			if (n >= 3 && ((head[0] == 'I' && head[1] == 'D' && head[2] == '3') || (head[0] == 0xFF && (head[1] & 0xE0) == 0xE0)))
			{
				return Kind.Mp3;
			}
			return extension switch
			{
				"wav" or "wave" => Kind.Wav,
				"ogg" or "oga" => Kind.Ogg,
				"mp3" => Kind.Mp3,
				_ => throw new NotSupportedException($"Unsupported audio format: {extension}")
			};
		}

		/// <summary>Reads the channel count, sample rate and length (in samples) of audio data.</summary>
		public static void ReadInfo(Stream stream, string extension, out int channels, out int sampleRate, out long samples)
		{
			switch (Detect(stream, extension))
			{
				case Kind.Wav:
					WavFormat format = ReadWavHeader(stream, out long dataBytes);
					channels = format.channels;
					sampleRate = format.sampleRate;
					samples = dataBytes / format.BlockAlign;
					break;
				case Kind.Ogg:
					using (VorbisReader vorbis = new VorbisReader(stream, false))
					{
						channels = vorbis.Channels;
						sampleRate = vorbis.SampleRate;
						samples = vorbis.TotalSamples;
					}
					break;
				default:
					using (MpegFile mpeg = new MpegFile(stream))
					{
						channels = mpeg.Channels;
						sampleRate = mpeg.SampleRate;
						samples = (long)Math.Round(mpeg.Duration.TotalSeconds * mpeg.SampleRate);
					}
					break;
			}
		}

		/// <summary>Decodes every sample of audio data, interleaved.</summary>
		public static float[] Decode(Stream stream, string extension, out int channels, out int sampleRate)
		{
			switch (Detect(stream, extension))
			{
				case Kind.Wav:
					return DecodeWav(stream, out channels, out sampleRate);
				case Kind.Ogg:
					using (VorbisReader vorbis = new VorbisReader(stream, false))
					{
						channels = vorbis.Channels;
						sampleRate = vorbis.SampleRate;
						return ReadAll((buffer, count) => vorbis.ReadSamples(buffer, 0, count), channels);
					}
				default:
					using (MpegFile mpeg = new MpegFile(stream))
					{
						channels = mpeg.Channels;
						sampleRate = mpeg.SampleRate;
						return ReadAll((buffer, count) => mpeg.ReadSamples(buffer, 0, count), channels);
					}
			}
		}

		private static float[] ReadAll(Func<float[], int, int> read, int channels)
		{
			List<float> result = new List<float>();
			float[] buffer = new float[4096 * channels];
			int n;
			while ((n = read(buffer, buffer.Length)) > 0)
			{
				result.AddRange(new ArraySegment<float>(buffer, 0, n));
			}
			int whole = result.Count / channels * channels;
			return result.GetRange(0, whole).ToArray();
		}

		private struct WavFormat
		{
			public int channels;
			public int sampleRate;
			public int bits;
			public bool isFloat;

			public int BlockAlign => channels * (bits / 8);
		}

		/// <summary>Reads the chunks up to the sample data, leaving the stream at its start.</summary>
		private static WavFormat ReadWavHeader(Stream stream, out long dataBytes)
		{
			BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.ASCII, true);
			reader.ReadBytes(12);
			WavFormat format = default;
			bool haveFormat = false;
			while (true)
			{
				byte[] id = reader.ReadBytes(4);
				if (id.Length < 4)
				{
					throw new InvalidDataException("WAVE file has no data chunk");
				}
				uint size = reader.ReadUInt32();
				string name = System.Text.Encoding.ASCII.GetString(id);
				if (name == "fmt ")
				{
					byte[] fmt = reader.ReadBytes((int)size);
					int tag = BinaryPrimitives.ReadUInt16LittleEndian(fmt);
					format.channels = BinaryPrimitives.ReadUInt16LittleEndian(fmt.AsSpan(2));
					format.sampleRate = BinaryPrimitives.ReadInt32LittleEndian(fmt.AsSpan(4));
					format.bits = BinaryPrimitives.ReadUInt16LittleEndian(fmt.AsSpan(14));
					if (tag == 0xFFFE && fmt.Length >= 26)
					{
						tag = BinaryPrimitives.ReadUInt16LittleEndian(fmt.AsSpan(24));
					}
					if (tag != 1 && tag != 3)
					{
						throw new NotSupportedException($"Unsupported WAVE encoding {tag}");
					}
					format.isFloat = tag == 3;
					haveFormat = true;
				}
				else if (name == "data")
				{
					if (!haveFormat)
					{
						throw new InvalidDataException("WAVE data before its format");
					}
					dataBytes = size;
					if (stream.CanSeek)
					{
						dataBytes = Math.Min(dataBytes, stream.Length - stream.Position);
					}
					return format;
				}
				else
				{
					reader.ReadBytes((int)(size + (size & 1)));
				}
				if ((size & 1) != 0 && name == "fmt ")
				{
					reader.ReadByte();
				}
			}
		}

		private static float[] DecodeWav(Stream stream, out int channels, out int sampleRate)
		{
			WavFormat format = ReadWavHeader(stream, out long dataBytes);
			channels = format.channels;
			sampleRate = format.sampleRate;
			int bytes = format.bits / 8;
			long count = dataBytes / format.BlockAlign * channels;
			byte[] data = new byte[count * bytes];
			stream.ReadExactly(data);
			float[] result = new float[count];
			ReadOnlySpan<byte> d = data;
			for (long i = 0; i < count; i++)
			{
				ReadOnlySpan<byte> s = d.Slice((int)(i * bytes));
				result[i] = (format.bits, format.isFloat) switch
				{
					(8, false) => (s[0] - 128) / 128f,
					(16, false) => BinaryPrimitives.ReadInt16LittleEndian(s) / 32768f,
					(24, false) => ((s[0] << 8 | s[1] << 16 | s[2] << 24) >> 8) / 8388608f,
					(32, false) => BinaryPrimitives.ReadInt32LittleEndian(s) / 2147483648f,
					(32, true) => BinaryPrimitives.ReadSingleLittleEndian(s),
					(64, true) => (float)BinaryPrimitives.ReadDoubleLittleEndian(s),
					_ => throw new NotSupportedException($"Unsupported WAVE sample size {format.bits}")
				};
			}
			return result;
		}

		/// <summary>Writes interleaved samples as a 16 bit PCM WAVE file (clamped to -1..1).</summary>
		public static void WriteWav(Stream stream, float[] samples, int sampleCount, int channels, int sampleRate)
		{
			using BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.ASCII, true);
			int dataBytes = sampleCount * channels * 2;
			writer.Write("RIFF"u8);
			writer.Write(36 + dataBytes);
			writer.Write("WAVE"u8);
			writer.Write("fmt "u8);
			writer.Write(16);
			writer.Write((short)1);
			writer.Write((short)channels);
			writer.Write(sampleRate);
			writer.Write(sampleRate * channels * 2);
			writer.Write((short)(channels * 2));
			writer.Write((short)16);
			writer.Write("data"u8);
			writer.Write(dataBytes);
			for (int i = 0; i < sampleCount * channels; i++)
			{
				writer.Write((short)Math.Round(Math.Clamp(samples[i], -1f, 1f) * 32767f));
			}
		}
	}
}
