namespace FenrefenEngine;

public static partial class MaterialOptimizer
{
	private readonly partial struct MaterialBucketKey
	{
		/// <summary>Same texture (by reference), color and blend mode.</summary>
		public bool Equals(MaterialBucketKey other)
		{
			return MainTexture == other.MainTexture && BaseColor == other.BaseColor && BlendMode == other.BlendMode;
		}
	}
}
