// Replacement for Elements.Assets' bitmap enums: ColorChannel, Filtering, ColorPreprocess, AlphaPreprocess, AlphaHandling.
namespace Elements.Assets
{
	/// <summary>One channel of a color.</summary>
	public enum ColorChannel
	{
		R,
		G,
		B,
		A
	}

	/// <summary>How pixels are picked when a bitmap is resampled.</summary>
	public enum Filtering
	{
		/// <summary>The nearest pixel.</summary>
		Point,
		/// <summary>A blend of the four nearest pixels.</summary>
		Bilinear,
		/// <summary>When shrinking, the average of every source pixel a target pixel covers; else bilinear.</summary>
		Trilinear
	}

	/// <summary>What is done to the colors of a texture before it is used.</summary>
	public enum ColorPreprocess
	{
		None,
		/// <summary>The colors are converted into the sRGB profile.</summary>
		sRGB,
		/// <summary>HDR colors are encoded with the sRGB curve carried past 1.</summary>
		HDRToHDR_sRGB
	}

	/// <summary>What is done to the alpha of a texture before it is used.</summary>
	public enum AlphaPreprocess
	{
		None,
		/// <summary>Alpha is encoded with a 2.2 gamma curve.</summary>
		AlphaGamma
	}

	/// <summary>How the alpha of an image file is treated when it is decoded.</summary>
	public enum AlphaHandling
	{
		/// <summary>The alpha channel is kept only when the file has one.</summary>
		KeepOriginal,
		/// <summary>As <see cref="KeepOriginal"/>; the color under fully transparent pixels is filled from their neighbours.</summary>
		KeepClean,
		/// <summary>Pixels stay exactly as decoded, always with an alpha channel.</summary>
		KeepAsIs
	}
}
