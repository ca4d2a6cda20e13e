/*
 * Adds LerpTowards, which moves a field's value toward a target through Coder<T>.Lerp.
 */
using Elements.Core;

namespace FenrefenEngine
{
	public static class FieldMathShortcuts
	{
		public static void LerpTowards<T>(this IField<T> field, T value, float lerp)
		{
			field.Value = Coder<T>.Lerp(field.Value, value, lerp);
		}
	}
}
