// Replacement for Elements.Assets' FontVariantDescriptor: how the glyphs of a font asset are rendered into atlases (the font file itself is always the original).
using System;
using System.Collections.Generic;

namespace Elements.Assets
{
	public class FontVariantDescriptor : IAssetVariantDescriptor, IEquatable<FontVariantDescriptor>
	{
		/// <summary>The size of an em square in atlas pixels.</summary>
		public int GlyphEmSize { get; protected set; }

		/// <summary>The distance range of distance field glyphs, in pixels.</summary>
		public int PixelRange { get; protected set; }

		/// <summary>Empty pixels around each glyph in the atlas.</summary>
		public int Padding { get; protected set; }

		public bool MipMaps { get; protected set; }

		public Filtering MipMapFiltering { get; protected set; }

		public float LODBias { get; protected set; }

		public FontVariantDescriptor(int glyphEmSize, int pixelRange, int padding, bool mipMaps, Filtering mipMapFiltering, float lodBias)
		{
			GlyphEmSize = glyphEmSize;
			PixelRange = pixelRange;
			Padding = padding;
			MipMaps = mipMaps;
			MipMapFiltering = mipMapFiltering;
			LODBias = lodBias;
		}

		public int VariantVersion => 0;

		public bool OriginalAsset => true;

		public bool IsComposite => false;

		public bool IsValid => ValidationError == null;

		public string ValidationError => GlyphEmSize <= 0 ? "Glyph em size must be positive" : PixelRange < 0 || Padding < 0 ? "Pixel range and padding can't be negative" : null;

		/// <summary>The font is always loaded from its original file.</summary>
		public string VariantIdentifier => null;

		public void EnsureCurrentVersion()
		{
		}

		public void GenerateLoadChain(List<string> chain) => chain.Add(null);

		public List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric() => new List<IAssetVariantDescriptor> { this };

		public bool Equals(FontVariantDescriptor other) => other is not null && GlyphEmSize == other.GlyphEmSize && PixelRange == other.PixelRange && Padding == other.Padding && MipMaps == other.MipMaps && MipMapFiltering == other.MipMapFiltering && LODBias == other.LODBias;

		public override bool Equals(object obj) => Equals(obj as FontVariantDescriptor);

		public override int GetHashCode() => HashCode.Combine(GlyphEmSize, PixelRange, Padding, MipMaps, MipMapFiltering, LODBias);

		public override string ToString() => $"Font variant: Em {GlyphEmSize}, Range {PixelRange}, Padding {Padding}, MipMaps {MipMaps} ({MipMapFiltering}), LODBias {LODBias}";
	}
}
