/*
 * Mutable struct holding a byte buffer together with an expected byte count and a received byte
 * count.
 */
using System.Collections.Concurrent;
using System.IO.Compression;
using Elements.Core;
using FenrefenEngine.UIX;
using LZ4;
using Steamworks;

namespace FenrefenEngine
{
	public struct ReassemblyState
	{
		public int expectingBytes;

		public int receivedBytes;

		public byte[] buffer;
	}
}
