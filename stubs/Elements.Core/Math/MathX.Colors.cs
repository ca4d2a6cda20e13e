// Replacement for Elements.Core: MathX's component-wise operations on colorX values.

namespace Elements.Core
{
	public static partial class MathX
	{
		/// <summary>
		/// The larger of each of the four values (alpha too), in a's profile.
		/// </summary>
		public static colorX Max(ref colorX a, ref colorX b, ColorProfileAwareOperation operation)
		{
			color other = b.ToProfile(a.profile).baseColor;
			return new colorX((color)Max(a.rgba, other.rgba), a.profile);
		}
	}
}
