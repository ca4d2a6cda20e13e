// Replacement for Elements.Core: Pool, shared pools of lists, sets, builders and other objects.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Elements.Core
{
	/// <summary>
	/// Lends out cleared collections and objects and takes them back for reuse. Return clears the
	/// object and sets the caller's variable to null, so it can't be used after returning. Safe to
	/// use from any thread.
	/// </summary>
	public static class Pool
	{
		/// <summary>One pool in use: the type it holds and how many objects wait in it.</summary>
		public struct ActivePool
		{
			public Type PoolType;
			public Func<int> GetObjectCount;
		}

		private static readonly List<ActivePool> _activePools = new List<ActivePool>();

		private static class Store<T> where T : class
		{
			public static readonly ConcurrentBag<T> Items = Register();

			private static ConcurrentBag<T> Register()
			{
				ConcurrentBag<T> items = new ConcurrentBag<T>();
				lock (_activePools)
				{
					_activePools.Add(new ActivePool { PoolType = typeof(T), GetObjectCount = () => items.Count });
				}
				return items;
			}
		}

		/// <summary>Adds every pool that has been used so far to the list.</summary>
		public static void GetActivePools(List<ActivePool> pools)
		{
			lock (_activePools)
			{
				pools.AddRange(_activePools);
			}
		}

		private static T Take<T>(Func<T> create) where T : class => Store<T>.Items.TryTake(out T item) ? item : create();

		private static void Put<T>(ref T item, Action<T> clear) where T : class
		{
			if (item == null)
			{
				return;
			}
			clear(item);
			Store<T>.Items.Add(item);
			item = null;
		}

		public static T Borrow<T>() where T : class, new() => Take(() => new T());

		public static void Return<T>(ref T item) where T : class, new() => Put(ref item, _ => { });

		public static List<T> BorrowList<T>() => Take(() => new List<T>());

		public static void Return<T>(ref List<T> list) => Put(ref list, l => l.Clear());

		/// <summary>Returns the list without clearing the caller's variable.</summary>
		public static void ReturnUnsafe<T>(List<T> list) => Put(ref list, l => l.Clear());

		/// <summary>Borrows a list into the variable unless it holds one already.</summary>
		public static void BorrowIfNull<T>(ref List<T> list) => list ??= BorrowList<T>();

		public static HashSet<T> BorrowHashSet<T>() => Take(() => new HashSet<T>());

		public static void Return<T>(ref HashSet<T> set) => Put(ref set, s => s.Clear());

		public static void BorrowIfNull<T>(ref HashSet<T> set) => set ??= BorrowHashSet<T>();

		public static Dictionary<K, V> BorrowDictionary<K, V>() => Take(() => new Dictionary<K, V>());

		public static void Return<K, V>(ref Dictionary<K, V> dictionary) => Put(ref dictionary, d => d.Clear());

		public static DictionaryList<K, V> BorrowDictionaryList<K, V>() => Take(() => new DictionaryList<K, V>());

		public static void Return<K, V>(ref DictionaryList<K, V> dictionary) => Put(ref dictionary, d => d.Clear());

		public static RawValueList<T> BorrowRawValueList<T>() => Take(() => new RawValueList<T>());

		public static void Return<T>(ref RawValueList<T> list) => Put(ref list, l => l.Clear());

		public static RawList<T> BorrowRawList<T>() => Take(() => new RawList<T>());

		public static void Return<T>(ref RawList<T> list) => Put(ref list, l => l.Clear());

		public static StringBuilder BorrowStringBuilder() => Take(() => new StringBuilder());

		public static void Return(ref StringBuilder builder) => Put(ref builder, b => b.Clear());

		/// <summary>A writer onto the stream; the stream stays open when the writer is returned.</summary>
		public static BinaryWriterX BorrowBinaryWriter(Stream stream)
		{
			BinaryWriterX writer = Take(() => new BinaryWriterX());
			writer.TargetStream = stream;
			return writer;
		}

		public static void Return(ref BinaryWriterX writer) => Put(ref writer, w => w.TargetStream = null);

		public static BinaryReaderX BorrowBinaryReader(Stream stream)
		{
			BinaryReaderX reader = Take(() => new BinaryReaderX());
			reader.TargetStream = stream;
			return reader;
		}

		public static void Return(ref BinaryReaderX reader) => Put(ref reader, r => r.TargetStream = null);

		public static BitBinaryWriterX BorrowBitBinaryWriter(Stream stream)
		{
			BitBinaryWriterX writer = Take(() => new BitBinaryWriterX());
			writer.TargetStream = stream;
			return writer;
		}

		public static void Return(ref BitBinaryWriterX writer) => Put(ref writer, w => w.TargetStream = null);

		public static BitBinaryReaderX BorrowBitBinaryReader(Stream stream)
		{
			BitBinaryReaderX reader = Take(() => new BitBinaryReaderX());
			reader.TargetStream = stream;
			return reader;
		}

		public static void Return(ref BitBinaryReaderX reader) => Put(ref reader, r => r.TargetStream = null);
	}
}
