// Replacement for Elements.Assets' AnimX: an animation (named tracks of keyframes) with its file form, plain, LZ4 (K4os) or LZMA (handed on to SharpCompress) compressed.
using System;
using System.Collections.Generic;
using System.IO;
using K4os.Compression.LZ4.Streams;
using SharpCompress.Compressors.LZMA;

namespace Elements.Assets
{
	public class AnimX
	{
		public enum Encoding : byte
		{
			Plain,
			LZ4,
			LZMA
		}

		private static readonly byte[] MAGIC = { (byte)'A', (byte)'n', (byte)'i', (byte)'m', (byte)'X' };

		private const byte FORMAT_VERSION = 0;

		private static readonly Dictionary<string, Type> TrackTypes = new Dictionary<string, Type>
		{
			[nameof(CurveFloatAnimationTrack)] = typeof(CurveFloatAnimationTrack),
			[nameof(CurveFloat3AnimationTrack)] = typeof(CurveFloat3AnimationTrack),
			[nameof(CurveFloatQAnimationTrack)] = typeof(CurveFloatQAnimationTrack),
			[nameof(CurveColorAnimationTrack)] = typeof(CurveColorAnimationTrack),
			[nameof(DiscreteStringAnimationTrack)] = typeof(DiscreteStringAnimationTrack)
		};

		private readonly List<AnimationTrack> _tracks = new List<AnimationTrack>();

		public string Name { get; set; }

		/// <summary>The length of the whole animation in seconds.</summary>
		public float GlobalDuration { get; set; }

		public IReadOnlyList<AnimationTrack> Tracks => _tracks;

		public int TrackCount => _tracks.Count;

		public AnimX(float globalDuration, string name = null)
		{
			GlobalDuration = globalDuration;
			Name = name;
		}

		/// <summary>Reads an animation written by <see cref="Encode"/>.</summary>
		public AnimX(Stream stream)
		{
			byte[] magic = new byte[MAGIC.Length];
			stream.ReadExactly(magic);
			if (!magic.AsSpan().SequenceEqual(MAGIC))
			{
				throw new InvalidDataException("Not an AnimX file");
			}
			int version = stream.ReadByte();
			if (version != FORMAT_VERSION)
			{
				throw new InvalidDataException("Unsupported AnimX version " + version);
			}
			Encoding encoding = (Encoding)stream.ReadByte();
			Stream body = encoding switch
			{
				Encoding.Plain => stream,
				Encoding.LZ4 => LZ4Stream.Decode(stream, leaveOpen: true),
				Encoding.LZMA => OpenLzma(stream),
				_ => throw new InvalidDataException("Unknown AnimX encoding " + encoding)
			};
			try
			{
				Read(new BinaryReader(body, System.Text.Encoding.UTF8, true));
			}
			finally
			{
				if (body != stream)
				{
					body.Dispose();
				}
			}
		}

		private void Read(BinaryReader reader)
		{
			Name = reader.ReadBoolean() ? reader.ReadString() : null;
			GlobalDuration = reader.ReadSingle();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				string typeName = reader.ReadString();
				if (!TrackTypes.TryGetValue(typeName, out Type type))
				{
					throw new InvalidDataException("Unknown animation track type " + typeName);
				}
				AnimationTrack track = (AnimationTrack)Activator.CreateInstance(type);
				track.Node = reader.ReadBoolean() ? reader.ReadString() : null;
				track.Property = reader.ReadBoolean() ? reader.ReadString() : null;
				track.Decode(reader);
				_tracks.Add(track);
			}
		}

		private static Stream OpenLzma(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true);
			byte[] properties = reader.ReadBytes(reader.ReadByte());
			long length = reader.ReadInt64();
			return new LzmaStream(properties, stream, -1, length);
		}

		/// <summary>Adds an empty track of a kind.</summary>
		public T AddTrack<T>() where T : AnimationTrack, new()
		{
			T track = new T();
			_tracks.Add(track);
			return track;
		}

		/// <summary>The first track animating a property of a node, or null.</summary>
		public AnimationTrack FindTrack(string node, string property)
		{
			return _tracks.Find(t => t.Node == node && t.Property == property);
		}

		public void Clear()
		{
			_tracks.Clear();
		}

		/// <summary>Writes "AnimX", the format version and the encoding, then the (compressed) name, duration and tracks.</summary>
		public void Encode(Stream stream, Encoding encoding = Encoding.LZ4)
		{
			stream.Write(MAGIC);
			stream.WriteByte(FORMAT_VERSION);
			stream.WriteByte((byte)encoding);
			MemoryStream body = new MemoryStream();
			using (BinaryWriter writer = new BinaryWriter(body, System.Text.Encoding.UTF8, true))
			{
				WriteOptional(writer, Name);
				writer.Write(GlobalDuration);
				writer.Write(_tracks.Count);
				foreach (AnimationTrack track in _tracks)
				{
					writer.Write(track.GetType().Name);
					WriteOptional(writer, track.Node);
					WriteOptional(writer, track.Property);
					track.Encode(writer);
				}
			}
			body.Position = 0;
			switch (encoding)
			{
				case Encoding.Plain:
					body.CopyTo(stream);
					break;
				case Encoding.LZ4:
					using (Stream lz4 = LZ4Stream.Encode(stream, leaveOpen: true))
					{
						body.CopyTo(lz4);
					}
					break;
				case Encoding.LZMA:
					MemoryStream compressed = new MemoryStream();
					byte[] properties;
					using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, compressed))
					{
						body.CopyTo(lzma);
						properties = lzma.Properties;
					}
					stream.WriteByte((byte)properties.Length);
					stream.Write(properties);
					stream.Write(BitConverter.GetBytes(body.Length));
					stream.Write(compressed.ToArray());
					break;
			}
		}

		private static void WriteOptional(BinaryWriter writer, string value)
		{
			writer.Write(value != null);
			if (value != null)
			{
				writer.Write(value);
			}
		}

		public void SaveToFile(string path, Encoding encoding = Encoding.LZ4)
		{
			using FileStream file = File.Create(path);
			Encode(file, encoding);
		}

		public override string ToString() => $"AnimX {Name}: {GlobalDuration} s, {TrackCount} tracks";
	}
}
