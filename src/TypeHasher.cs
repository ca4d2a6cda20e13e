/*
 * Builds a Base64 digest from a sequence of strings and integers, optionally mirroring each value
 * to a debug file. Each value passes through a BinaryWriter into the hasher, and FinalizeHash
 * reads the digest, so all writes must come before it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Elements.Core;

namespace FenrefenEngine
{
	public class TypeHasher : IDisposable
	{
		private ContinuousHasher<MD5CryptoServiceProvider> hasher;
		private BinaryWriter writer;
		private FileStream debugDump;
		private BinaryWriter debugDumpWriter;
		public TypeHasher(FileStream debugDump = null)
		{
			this.hasher = new ContinuousHasher<MD5CryptoServiceProvider>(0x1000);
			this.writer = new BinaryWriter(this.hasher);
			if(debugDump != null)
			{
				this.debugDump = debugDump;
				this.debugDumpWriter = new BinaryWriter(debugDump);
			}
		}

		public void Write(string typeInfo)
		{
			this.writer.Write(typeInfo);
			var bin = this.debugDumpWriter;
			if(bin != null)
				bin.Write(typeInfo);
		}

		public void Write(int number)
		{
			this.writer.Write(number);
			var bin = this.debugDumpWriter;
			// The dump records integers as prefixed text, so its bytes differ from the hashed
			// bytes.
			if(bin != null)
				bin.Write("Int=" + number);
		}


		public string FinalizeHash()
		{
			if(this.debugDumpWriter != null)
			{
				this.debugDumpWriter.Flush();
				this.debugDump.Dispose();
			}
			// Flushing pushes buffered bytes into the hasher before the digest is taken.
			this.writer.Flush();
			byte[] data = this.hasher.FinalizeHash();
			return Convert.ToBase64String(data);
		}

		public void Dispose()
		{
			((IDisposable)this.hasher).Dispose();
		}

	}
}
