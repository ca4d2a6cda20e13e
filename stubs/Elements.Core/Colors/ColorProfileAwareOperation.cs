// Replacement for Elements.Core: ColorProfileAwareOperation, how an operation on two colorX values treats their profiles.

namespace Elements.Core
{
	/// <summary>
	/// How an operation on two colors treats their profiles.
	/// </summary>
	public enum ColorProfileAwareOperation
	{
		/// <summary>Works on the numbers in the left color's profile (the right one is converted to it), as the arithmetic operators do.</summary>
		Unchanged
	}
}
