// Replacement for Elements.Core: FileUtil, file helpers (hashing, finding, deleting).
using System;
using System.IO;
using System.Security.Cryptography;

namespace Elements.Core
{
	public static class FileUtil
	{
		/// <summary>The hash function used by ComputeHash.</summary>
		public enum FileHash
		{
			SHA256
		}

		/// <summary>The SHA-256 hash of the stream's content from its current position.</summary>
		public static byte[] ComputeHash(Stream stream, FileHash hash = FileHash.SHA256) => SHA256.HashData(stream);

		public static byte[] ComputeHash(string path, FileHash hash = FileHash.SHA256)
		{
			using FileStream stream = File.OpenRead(path);
			return ComputeHash(stream, hash);
		}

		/// <summary>
		/// Looks for a file of the name in the directory and its subdirectories down to the given
		/// depth (0: the directory only); the first match, or null.
		/// </summary>
		public static string FindFile(string fileName, string directory, int maxDepth)
		{
			if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
			{
				return null;
			}
			string path = Path.Combine(directory, fileName);
			if (File.Exists(path))
			{
				return path;
			}
			if (maxDepth <= 0)
			{
				return null;
			}
			foreach (string subdirectory in Directory.EnumerateDirectories(directory))
			{
				string found = FindFile(fileName, subdirectory, maxDepth - 1);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>Deletes the file if it is there.</summary>
		public static void Delete(string path)
		{
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}
	}
}
