// Replacement for Elements.Assets' PixelHelper: a color made into a pixel of one of the pixel types.
using System;
using Elements.Core;

namespace Elements.Assets
{
	public static class PixelHelper
	{
		/// <summary>The color's channels as a pixel of type T (the channels the pixel has).</summary>
		public static T FromColor<T>(in color c) where T : struct
		{
			if (typeof(T) == typeof(PixelRGB_Float))
			{
				return (T)(object)new PixelRGB_Float(c.r, c.g, c.b);
			}
			throw new NotSupportedException("No pixel conversion to " + typeof(T));
		}
	}
}
