using Elements.Core;

namespace FenrefenEngine;

public static partial class TextureVariantDescriptorHelper
{
	/// <summary>
	/// The size that serves two requests of one texture: a zero size stands for the original,
	/// which serves any request; otherwise each side takes the larger of the two.
	/// </summary>
	public static int2? CombineResolutions(int2 a, int2 b)
	{
		if (a == int2.Zero || b == int2.Zero)
		{
			return int2.Zero;
		}
		return MathX.Max(a, b);
	}

	public static int3? CombineResolutions(int3 a, int3 b)
	{
		if (a == int3.Zero || b == int3.Zero)
		{
			return int3.Zero;
		}
		return MathX.Max(a, b);
	}
}
