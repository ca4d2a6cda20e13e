// Part of the replacement for Elements.Core's DataTreeConverter (shipped in the Elements.Data library): the BSON form of a data tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Elements.Core
{
	/// <summary>
	/// Writes and reads a data tree as one BSON document (bsonspec.org). Uri values use the symbol
	/// type (0x0E), so links to assets stay links after a round trip; other readers see them as
	/// strings.
	/// </summary>
	internal static class DataTreeBson
	{
		private const byte DOUBLE = 0x01, STRING = 0x02, DOCUMENT = 0x03, ARRAY = 0x04, BINARY = 0x05, BOOL = 0x08, NULL = 0x0A, SYMBOL = 0x0E, INT32 = 0x10, INT64 = 0x12;

		public static void Write(DataTreeDictionary root, Stream stream)
		{
			using BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, leaveOpen: true);
			WriteDocument(writer, root.Children);
			writer.Flush();
		}

		private static IEnumerable<KeyValuePair<string, DataTreeNode>> Indexed(DataTreeList list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				yield return new KeyValuePair<string, DataTreeNode>(i.ToString(), list[i]);
			}
		}

		private static void WriteDocument(BinaryWriter writer, IEnumerable<KeyValuePair<string, DataTreeNode>> elements)
		{
			Stream stream = writer.BaseStream;
			MemoryStream body = new MemoryStream();
			using (BinaryWriter bodyWriter = new BinaryWriter(body, Encoding.UTF8, leaveOpen: true))
			{
				foreach (KeyValuePair<string, DataTreeNode> element in elements)
				{
					WriteElement(bodyWriter, element.Key, element.Value);
				}
				bodyWriter.Write((byte)0);
			}
			writer.Write((int)body.Length + 4);
			writer.Flush();
			body.Position = 0;
			body.CopyTo(stream);
		}

		private static void WriteCString(BinaryWriter writer, string text)
		{
			writer.Write(Encoding.UTF8.GetBytes(text));
			writer.Write((byte)0);
		}

		private static void WriteString(BinaryWriter writer, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			writer.Write(bytes.Length + 1);
			writer.Write(bytes);
			writer.Write((byte)0);
		}

		private static void WriteElement(BinaryWriter writer, string key, DataTreeNode node)
		{
			switch (node)
			{
				case DataTreeDictionary dictionary:
					writer.Write(DOCUMENT);
					WriteCString(writer, key);
					WriteDocument(writer, dictionary.Children);
					return;
				case DataTreeList list:
					writer.Write(ARRAY);
					WriteCString(writer, key);
					WriteDocument(writer, Indexed(list));
					return;
				case null:
					writer.Write(NULL);
					WriteCString(writer, key);
					return;
			}
			object value = ((DataTreeValue)node).Value;
			switch (value)
			{
				case null:
					writer.Write(NULL);
					WriteCString(writer, key);
					break;
				case string text:
					writer.Write(STRING);
					WriteCString(writer, key);
					WriteString(writer, text);
					break;
				case Uri uri:
					writer.Write(SYMBOL);
					WriteCString(writer, key);
					WriteString(writer, uri.OriginalString);
					break;
				case bool flag:
					writer.Write(BOOL);
					WriteCString(writer, key);
					writer.Write(flag ? (byte)1 : (byte)0);
					break;
				case int number:
					writer.Write(INT32);
					WriteCString(writer, key);
					writer.Write(number);
					break;
				case long number:
					writer.Write(INT64);
					WriteCString(writer, key);
					writer.Write(number);
					break;
				case double number:
					writer.Write(DOUBLE);
					WriteCString(writer, key);
					writer.Write(number);
					break;
				case byte[] bytes:
					writer.Write(BINARY);
					WriteCString(writer, key);
					writer.Write(bytes.Length);
					writer.Write((byte)0);
					writer.Write(bytes);
					break;
				default:
					throw new InvalidOperationException("Unsupported data tree value: " + value.GetType());
			}
		}

		/// <summary>
		/// Reads exactly one document from the stream, so whatever follows it stays unread.
		/// </summary>
		public static DataTreeDictionary Read(Stream stream)
		{
			byte[] lengthBytes = ReadExactly(stream, 4);
			int length = BitConverter.ToInt32(lengthBytes, 0);
			if (length < 5)
			{
				throw new InvalidDataException("Invalid BSON document length: " + length);
			}
			byte[] document = new byte[length];
			Array.Copy(lengthBytes, document, 4);
			byte[] rest = ReadExactly(stream, length - 4);
			Array.Copy(rest, 0, document, 4, rest.Length);
			using BinaryReader reader = new BinaryReader(new MemoryStream(document), Encoding.UTF8);
			DataTreeDictionary root = new DataTreeDictionary();
			ReadDocument(reader, (key, node) => root.Add(key, node));
			return root;
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			stream.ReadExactly(buffer, 0, count);
			return buffer;
		}

		private static void ReadDocument(BinaryReader reader, Action<string, DataTreeNode> add)
		{
			long end = reader.BaseStream.Position + reader.ReadInt32();
			while (true)
			{
				byte type = reader.ReadByte();
				if (type == 0)
				{
					break;
				}
				string key = ReadCString(reader);
				add(key, ReadValue(reader, type));
			}
			if (reader.BaseStream.Position != end)
			{
				throw new InvalidDataException("BSON document length doesn't match its content");
			}
		}

		private static string ReadCString(BinaryReader reader)
		{
			List<byte> bytes = new List<byte>();
			byte b;
			while ((b = reader.ReadByte()) != 0)
			{
				bytes.Add(b);
			}
			return Encoding.UTF8.GetString(bytes.ToArray());
		}

		private static string ReadString(BinaryReader reader)
		{
			int length = reader.ReadInt32();
			byte[] bytes = reader.ReadBytes(length);
			return Encoding.UTF8.GetString(bytes, 0, length - 1);
		}

		private static DataTreeNode ReadValue(BinaryReader reader, byte type)
		{
			switch (type)
			{
				case DOCUMENT:
					DataTreeDictionary dictionary = new DataTreeDictionary();
					ReadDocument(reader, (key, node) => dictionary.Add(key, node));
					return dictionary;
				case ARRAY:
					DataTreeList list = new DataTreeList();
					ReadDocument(reader, (key, node) => list.Add(node));
					return list;
				case STRING:
					return new DataTreeValue(ReadString(reader));
				case SYMBOL:
					return new DataTreeValue(new Uri(ReadString(reader), UriKind.RelativeOrAbsolute));
				case DOUBLE:
					return new DataTreeValue(reader.ReadDouble());
				case INT32:
					return new DataTreeValue(reader.ReadInt32());
				case INT64:
					return new DataTreeValue(reader.ReadInt64());
				case BOOL:
					return new DataTreeValue(reader.ReadByte() != 0);
				case NULL:
					return new DataTreeValue((object)null);
				case BINARY:
					int length = reader.ReadInt32();
					reader.ReadByte();
					return new DataTreeValue(reader.ReadBytes(length));
				default:
					throw new InvalidDataException("Unsupported BSON element type: 0x" + type.ToString("X2"));
			}
		}
	}
}
