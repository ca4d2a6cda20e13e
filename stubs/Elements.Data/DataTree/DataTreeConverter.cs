// Replacement for Elements.Core's DataTreeConverter (shipped in the Elements.Data library): saves and loads data trees as files.
using System;
using System.IO;
using System.IO.Compression;
using K4os.Compression.LZ4.Streams;

namespace Elements.Core
{
	/// <summary>
	/// A data tree file is BSON, either raw (".bson") or behind a header of the four bytes "FrDT", a
	/// format version byte and a compression byte, followed by the compressed BSON (".lz4bson" with
	/// LZ4, ".brson" with Brotli). Loading reads the header, so it doesn't depend on the file's
	/// name.
	/// </summary>
	public static class DataTreeConverter
	{
		public enum Compression : byte
		{
			None,
			LZ4,
			Brotli
		}

		private static readonly byte[] MAGIC = { (byte)'F', (byte)'r', (byte)'D', (byte)'T' };

		private const byte FORMAT_VERSION = 0;

		public static bool IsSupportedFormat(string path)
		{
			string extension = Path.GetExtension(path)?.ToLowerInvariant();
			return extension == ".bson" || extension == ".lz4bson" || extension == ".brson";
		}

		public static void Save(DataTreeDictionary root, string path, Compression compression = Compression.LZ4)
		{
			using FileStream file = File.Create(path);
			Save(root, file, compression);
		}

		public static void Save(DataTreeDictionary root, Stream stream, Compression compression)
		{
			stream.Write(MAGIC, 0, MAGIC.Length);
			stream.WriteByte(FORMAT_VERSION);
			stream.WriteByte((byte)compression);
			switch (compression)
			{
				case Compression.None:
					DataTreeBson.Write(root, stream);
					break;
				case Compression.LZ4:
					using (Stream lz4 = LZ4Stream.Encode(stream, leaveOpen: true))
					{
						DataTreeBson.Write(root, lz4);
					}
					break;
				case Compression.Brotli:
					using (BrotliStream brotli = new BrotliStream(stream, CompressionLevel.Optimal, leaveOpen: true))
					{
						DataTreeBson.Write(root, brotli);
					}
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(compression));
			}
		}

		/// <summary>
		/// Loads a data tree file. The URL the file was fetched from is only used in the error when
		/// the file can't be read.
		/// </summary>
		public static DataTreeDictionary Load(string path, Uri url = null)
		{
			try
			{
				using FileStream file = File.OpenRead(path);
				return LoadAuto(file);
			}
			catch (InvalidDataException ex) when (url != null)
			{
				throw new InvalidDataException($"Could not load data tree from {url} ({path}): {ex.Message}", ex);
			}
		}

		/// <summary>
		/// Reads either a headed, possibly compressed data tree or a raw BSON document.
		/// </summary>
		public static DataTreeDictionary LoadAuto(Stream stream)
		{
			if (!stream.CanSeek)
			{
				MemoryStream copy = new MemoryStream();
				stream.CopyTo(copy);
				copy.Position = 0;
				stream = copy;
			}
			long start = stream.Position;
			byte[] header = new byte[MAGIC.Length];
			int read = stream.ReadAtLeast(header, header.Length, throwOnEndOfStream: false);
			if (read < header.Length || !header.AsSpan().SequenceEqual(MAGIC))
			{
				stream.Position = start;
				return FromRawBSON(stream);
			}
			int version = stream.ReadByte();
			if (version != FORMAT_VERSION)
			{
				throw new InvalidDataException("Unsupported data tree format version: " + version);
			}
			switch ((Compression)stream.ReadByte())
			{
				case Compression.None:
					return DataTreeBson.Read(stream);
				case Compression.LZ4:
					using (Stream lz4 = LZ4Stream.Decode(stream, leaveOpen: true))
					{
						return DataTreeBson.Read(lz4);
					}
				case Compression.Brotli:
					using (BrotliStream brotli = new BrotliStream(stream, CompressionMode.Decompress, leaveOpen: true))
					{
						return DataTreeBson.Read(brotli);
					}
				default:
					throw new InvalidDataException("Unknown data tree compression");
			}
		}

		/// <summary>
		/// Reads one BSON document and leaves the stream just past it.
		/// </summary>
		public static DataTreeDictionary FromRawBSON(Stream stream) => DataTreeBson.Read(stream);

		/// <summary>
		/// Writes the tree as one BSON document with no header.
		/// </summary>
		public static void ToRawBSON(this DataTreeDictionary root, Stream stream) => DataTreeBson.Write(root, stream);
	}
}
