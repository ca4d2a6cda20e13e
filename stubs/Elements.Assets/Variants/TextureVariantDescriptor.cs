// Replacement for Elements.Assets' texture variant descriptors: TextureVariantDescriptor<D, M> and its 2D, 3D and cubemap kinds (size, compression, mip maps, preprocessing; identifiers, load chains, alternates).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Elements.Assets
{
	/// <summary>
	/// A form of a texture: its size, storage and preprocessing. A descriptor without a size
	/// stands for the original file.
	/// </summary>
	public abstract class TextureVariantDescriptor<D, M> : IAssetVariantDescriptor, IEquatable<TextureVariantDescriptor<D, M>>
		where D : TextureVariantDescriptor<D, M>
		where M : ImageMetadataBase
	{
		public const int CURRENT_VERSION = 1;

		public TextureCompression TextureCompression { get; protected set; }

		/// <summary>The quality of the compression, 0..100.</summary>
		public int CompressionQuality { get; protected set; }

		public bool MipMaps { get; protected set; }

		public ColorPreprocess ColorPreprocess { get; protected set; }

		public AlphaPreprocess AlphaPreprocess { get; protected set; }

		public int VariantVersion { get; protected set; } = CURRENT_VERSION;

		/// <summary>The size of the variant's largest side (0 for the original).</summary>
		protected abstract int LargestSide { get; }

		/// <summary>How many mip levels the variant has.</summary>
		public int MipMapCount => MipMaps ? Bitmap.MipLevelCount(LargestSide) : 1;

		public bool OriginalAsset => LargestSide == 0;

		public bool IsComposite => false;

		public bool IsValid => ValidationError == null;

		public virtual string ValidationError
		{
			get
			{
				if (CompressionQuality < 0 || CompressionQuality > 100)
				{
					return "Compression quality must be within 0..100";
				}
				if (!OriginalAsset && TextureCompression == TextureCompression.NoChange)
				{
					return "A resized variant needs a storage format";
				}
				return null;
			}
		}

		/// <summary>The kind word the identifier starts with.</summary>
		protected abstract string Kind { get; }

		/// <summary>The size parts of the identifier.</summary>
		protected abstract object[] SizeParts { get; }

		private protected abstract void ReadSize(VariantIdentifierReader reader);

		public string VariantIdentifier
		{
			get
			{
				if (OriginalAsset)
				{
					return null;
				}
				List<object> parts = new List<object>(SizeParts) { TextureCompression, CompressionQuality, MipMaps, ColorPreprocess, AlphaPreprocess, VariantVersion };
				return VariantIdentifierWriter.Build(Kind, parts.ToArray());
			}
		}

		/// <summary>Fills the descriptor from an identifier made by <see cref="VariantIdentifier"/>.</summary>
		protected void Parse(string identifier)
		{
			VariantIdentifierReader reader = new VariantIdentifierReader(identifier, Kind);
			ReadSize(reader);
			TextureCompression = reader.Enum<TextureCompression>();
			CompressionQuality = reader.Int();
			MipMaps = reader.Bool();
			ColorPreprocess = reader.Enum<ColorPreprocess>();
			AlphaPreprocess = reader.Enum<AlphaPreprocess>();
			VariantVersion = reader.Int();
		}

		/// <summary>A descriptor of type D read from an identifier (the type's own fields beyond the base stay unset).</summary>
		public static D FromIdentifier(string identifier)
		{
			D descriptor = (D)RuntimeHelpers.GetUninitializedObject(typeof(D));
			descriptor.Parse(identifier);
			return descriptor;
		}

		public void EnsureCurrentVersion()
		{
			VariantVersion = CURRENT_VERSION;
		}

		public void GenerateLoadChain(List<string> chain)
		{
			chain.Add(VariantIdentifier);
		}

		public List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric() => new List<IAssetVariantDescriptor> { this };

		/// <summary>How far another variant's size is from this one's (0: the same).</summary>
		protected abstract int SizeDistance(D other);

		/// <summary>
		/// Of the available variants, the valid one stored in the same way that is closest in size
		/// (preferring larger ones over smaller), as a one-entry chain; null when there is none.
		/// </summary>
		public List<D> GetBestAlternateChain(List<D> available, Func<D, bool> isValid)
		{
			D best = null;
			int bestScore = int.MaxValue;
			foreach (D candidate in available)
			{
				if (candidate == null || candidate.OriginalAsset || !isValid(candidate) || candidate.MipMaps != MipMaps || candidate.ColorPreprocess != ColorPreprocess || candidate.AlphaPreprocess != AlphaPreprocess)
				{
					continue;
				}
				int distance = SizeDistance(candidate);
				int score = (distance < 0 ? -distance * 2 + 1 : distance * 2) + (candidate.TextureCompression == TextureCompression ? 0 : 1);
				if (score < bestScore)
				{
					best = candidate;
					bestScore = score;
				}
			}
			return best == null ? null : new List<D> { best };
		}

		public bool Equals(TextureVariantDescriptor<D, M> other)
		{
			return other is not null && GetType() == other.GetType() && VariantIdentifier == other.VariantIdentifier && TextureCompression == other.TextureCompression && CompressionQuality == other.CompressionQuality && MipMaps == other.MipMaps && ColorPreprocess == other.ColorPreprocess && AlphaPreprocess == other.AlphaPreprocess;
		}

		public override bool Equals(object obj) => Equals(obj as TextureVariantDescriptor<D, M>);

		public override int GetHashCode() => HashCode.Combine(VariantIdentifier, TextureCompression, CompressionQuality, MipMaps, ColorPreprocess, AlphaPreprocess);

		public override string ToString() => $" Compression: {TextureCompression}, Quality: {CompressionQuality}, MipMaps: {MipMaps}, ColorPreprocess: {ColorPreprocess}, AlphaPreprocess: {AlphaPreprocess}, Identifier: {VariantIdentifier}";
	}

	/// <summary>A form of a 2D texture.</summary>
	public class Texture2DVariantDescriptor : TextureVariantDescriptor<Texture2DVariantDescriptor, BitmapMetadata>
	{
		public int Width { get; protected set; }

		public int Height { get; protected set; }

		protected Texture2DVariantDescriptor()
		{
		}

		public Texture2DVariantDescriptor(TextureCompression compression, int compressionQuality, int width, int height, bool mipMaps, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess)
		{
			TextureCompression = compression;
			CompressionQuality = compressionQuality;
			Width = width;
			Height = height;
			MipMaps = mipMaps;
			ColorPreprocess = colorPreprocess;
			AlphaPreprocess = alphaPreprocess;
		}

		protected override int LargestSide => Math.Max(Width, Height);

		protected override string Kind => "tex2d";

		protected override object[] SizeParts => new object[] { Width, Height };

		private protected override void ReadSize(VariantIdentifierReader reader)
		{
			Width = reader.Int();
			Height = reader.Int();
		}

		protected override int SizeDistance(Texture2DVariantDescriptor other) => Math.Max(other.Width, other.Height) - Math.Max(Width, Height);
	}

	/// <summary>A form of a 3D texture.</summary>
	public class Texture3DVariantDescriptor : TextureVariantDescriptor<Texture3DVariantDescriptor, VolumeMetadata>
	{
		public int Width { get; protected set; }

		public int Height { get; protected set; }

		public int Depth { get; protected set; }

		protected Texture3DVariantDescriptor()
		{
		}

		/// <summary>A variant of a size and storage; variantVersion 0 means the current one.</summary>
		public Texture3DVariantDescriptor(TextureCompression compression, int compressionQuality, int width, int height, int depth, bool mipMaps, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess, int variantVersion = CURRENT_VERSION)
		{
			TextureCompression = compression;
			CompressionQuality = compressionQuality;
			Width = width;
			Height = height;
			Depth = depth;
			MipMaps = mipMaps;
			ColorPreprocess = colorPreprocess;
			AlphaPreprocess = alphaPreprocess;
			VariantVersion = variantVersion <= 0 ? CURRENT_VERSION : variantVersion;
		}

		protected override int LargestSide => Math.Max(Width, Math.Max(Height, Depth));

		protected override string Kind => "tex3d";

		protected override object[] SizeParts => new object[] { Width, Height, Depth };

		private protected override void ReadSize(VariantIdentifierReader reader)
		{
			Width = reader.Int();
			Height = reader.Int();
			Depth = reader.Int();
		}

		protected override int SizeDistance(Texture3DVariantDescriptor other) => other.LargestSide - LargestSide;
	}

	/// <summary>A form of a cubemap.</summary>
	public class CubemapVariantDescriptor : TextureVariantDescriptor<CubemapVariantDescriptor, CubemapMetadata>
	{
		/// <summary>The size of a face's side.</summary>
		public int Size { get; protected set; }

		protected CubemapVariantDescriptor()
		{
		}

		public CubemapVariantDescriptor(TextureCompression compression, int compressionQuality, int size, bool mipMaps, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess)
		{
			TextureCompression = compression;
			CompressionQuality = compressionQuality;
			Size = size;
			MipMaps = mipMaps;
			ColorPreprocess = colorPreprocess;
			AlphaPreprocess = alphaPreprocess;
		}

		protected override int LargestSide => Size;

		protected override string Kind => "cube";

		protected override object[] SizeParts => new object[] { Size };

		private protected override void ReadSize(VariantIdentifierReader reader)
		{
			Size = reader.Int();
		}

		protected override int SizeDistance(CubemapVariantDescriptor other) => other.Size - Size;
	}
}
