/*
 * Extension helpers that find, create or destroy the ValueUserOverride driving a given field,
 * looking only on the field's nearest parent slot.
 */
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public static class ValueUserOverride
{
	public static ValueUserOverride<T> GetUserOverride<T>(this IField<T> field, bool addIfDoesntExist = false)
	{
		Slot slot = field.FindNearestParent<Slot>();
		ValueUserOverride<T> valueUserOverride = slot.GetComponent<ValueUserOverride<T>>((ValueUserOverride<T> o) => o.Target.Target == field);
		if (valueUserOverride == null && addIfDoesntExist)
		{
			valueUserOverride = slot.AttachComponent<ValueUserOverride<T>>();
			valueUserOverride.Target.Target = field;
			// A new override takes the field's current value as its default, so users without an
			// override keep seeing that value.
			valueUserOverride.Default.Value = field.Value;
		}
		return valueUserOverride;
	}

	public static ValueUserOverride<T> OverrideForUser<T>(this IField<T> field, User user, T value)
	{
		ValueUserOverride<T> userOverride = field.GetUserOverride(addIfDoesntExist: true);
		userOverride.SetOverride(user, value);
		return userOverride;
	}

	public static void ClearUserOverrides<T>(this IField<T> field)
	{
		ValueUserOverride<T> userOverride = field.GetUserOverride();
		// Destroying the component drops all of its overrides at once; nothing happens when none
		// is found.
		userOverride?.Destroy();
	}
}
