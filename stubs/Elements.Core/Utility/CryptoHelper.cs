// Replacement for Elements.Core: CryptoHelper, random tokens and hashes of IDs (SHA-256, tokens as
// lowercase hex).
using System;
using System.Security.Cryptography;
using System.Text;

namespace Elements.Core
{
	public static class CryptoHelper
	{
		/// <summary>Random bytes from the system's cryptographic generator.</summary>
		public static byte[] GenerateCryptoBlob(int bytes) => RandomNumberGenerator.GetBytes(bytes);

		/// <summary>A random token of the given number of bytes, as text.</summary>
		public static string GenerateCryptoToken(int bytes) => ToToken(GenerateCryptoBlob(bytes));

		/// <summary>The length of the text of a token of the given number of bytes.</summary>
		public static int CryptoTokenStringLength(int bytes) => bytes * 2;

		public static byte[] HashData(byte[] data) => SHA256.HashData(data);

		/// <summary>The hash of the ID (with the salt after it, when given).</summary>
		public static byte[] HashID(string id, string salt = null) => HashData(Encoding.UTF8.GetBytes(id + salt));

		/// <summary>The hash of the ID as a token, so the ID can't be read back from it.</summary>
		public static string HashIDToToken(string id, string salt = null) => ToToken(HashID(id, salt));

		private static string ToToken(byte[] data) => Convert.ToHexString(data).ToLowerInvariant();
	}
}
