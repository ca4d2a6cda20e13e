// Replacement for Elements.Assets' AssetHelper and AssetClass: tells which class of asset a file holds, from its extension, its MIME type or its first bytes.
using System;
using System.Collections.Generic;
using System.IO;

namespace Elements.Assets
{
	/// <summary>The class of asset a file holds. Unknown is zero: a file of no known class.</summary>
	public enum AssetClass
	{
		Unknown,
		Texture,
		Audio,
		Mesh,
		Font,
		GaussianSplat,
		Text,
		Data
	}

	public static class AssetHelper
	{
		private static Dictionary<string, AssetClass> _extensions;

		/// <summary>Fills the table of extensions (lower case, without the dot) the decoders read.</summary>
		public static void Init()
		{
			Dictionary<string, AssetClass> extensions = new Dictionary<string, AssetClass>();
			void Add(AssetClass assetClass, params string[] list)
			{
				foreach (string ext in list)
				{
					extensions[ext] = assetClass;
				}
			}
			Add(AssetClass.Texture, "png", "jpg", "jpeg", "bmp", "tga", "gif", "psd", "hdr", "webp", "exr");
			Add(AssetClass.Audio, "wav", "wave", "ogg", "oga", "mp3");
			Add(AssetClass.Mesh, "obj");
			Add(AssetClass.Font, "ttf", "otf");
			Add(AssetClass.GaussianSplat, "ply");
			Add(AssetClass.Text, "txt", "md", "log", "csv");
			Add(AssetClass.Data, "bson", "lz4bson", "brson");
			_extensions = extensions;
		}

		/// <summary>
		/// The class of an extension, with or without its dot, in any case. Saved-object data files
		/// count as Data only with includeData, else as Unknown.
		/// </summary>
		public static AssetClass ClassifyExtension(string extension, bool includeData)
		{
			if (_extensions == null)
			{
				Init();
			}
			if (string.IsNullOrEmpty(extension))
			{
				return AssetClass.Unknown;
			}
			if (!_extensions.TryGetValue(extension.TrimStart('.').ToLowerInvariant(), out AssetClass assetClass))
			{
				return AssetClass.Unknown;
			}
			return assetClass == AssetClass.Data && !includeData ? AssetClass.Unknown : assetClass;
		}

		/// <summary>The class of a MIME type: its subtype's extension first, then its top-level type.</summary>
		public static AssetClass ClassifyMime(string mime)
		{
			if (string.IsNullOrEmpty(mime))
			{
				return AssetClass.Unknown;
			}
			mime = mime.ToLowerInvariant();
			int slash = mime.IndexOf('/');
			string type = slash < 0 ? mime : mime.Substring(0, slash);
			string subtype = slash < 0 ? "" : mime.Substring(slash + 1);
			AssetClass assetClass = ClassifyExtension(subtype switch
			{
				"jpeg" or "pjpeg" => "jpg",
				"vnd.adobe.photoshop" => "psd",
				"vnd.radiance" => "hdr",
				"mpeg" => "mp3",
				"vnd.wave" or "x-wav" => "wav",
				_ => subtype.StartsWith("x-") ? subtype.Substring(2) : subtype
			}, includeData: false);
			if (assetClass != AssetClass.Unknown)
			{
				return assetClass;
			}
			return type == "text" ? AssetClass.Text : AssetClass.Unknown;
		}

		/// <summary>
		/// The class of a file by its extension; when that tells nothing and sniffContent is set, by
		/// the image type its first bytes show.
		/// </summary>
		public static AssetClass IdentifyClass(this string path, bool sniffContent)
		{
			AssetClass assetClass = ClassifyExtension(Path.GetExtension(path), includeData: true);
			if (assetClass != AssetClass.Unknown || !sniffContent || !File.Exists(path))
			{
				return assetClass;
			}
			byte[] head = new byte[32];
			int read;
			using (FileStream stream = File.OpenRead(path))
			{
				read = stream.Read(head, 0, head.Length);
			}
			string mime = TextureDecoder.DetectMime(new ReadOnlySpan<byte>(head, 0, read));
			return mime == TextureDecoder.RawMime ? AssetClass.Unknown : ClassifyMime(mime);
		}
	}
}
