namespace FenrefenEngine;

public static partial class MaterialOptimizer
{
	private readonly partial struct MaterialBucketKey
	{
		/// <summary>
		/// The same texture (by reference), color and blend mode.
		/// </summary>
		public bool Equals(MaterialBucketKey other)
		{
			return MainTexture == other.MainTexture && BaseColor.Equals(other.BaseColor) && BlendMode == other.BlendMode;
		}
	}
}
