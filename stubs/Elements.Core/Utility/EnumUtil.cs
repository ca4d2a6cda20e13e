// Replacement for Elements.Core: EnumUtil, stepping an enum value through its declared values.
using System;

namespace Elements.Core
{
	public static class EnumUtil
	{
		/// <summary>
		/// The value delta places further in the enum's declared order: wrapping around at the ends
		/// when circular, else held at the first or last value.
		/// </summary>
		public static E ShiftEnum<E>(this E value, int delta, bool circular = false) where E : Enum
		{
			return (E)ShiftEnum((IConvertible)value, delta, circular);
		}

		public static object ShiftEnum(IConvertible value, int delta, bool circular = true)
		{
			Array values = Enum.GetValues(value.GetType());
			int index = Array.IndexOf(values, value);
			int count = values.Length;
			index = circular ? ((index + delta) % count + count) % count : Math.Clamp(index + delta, 0, count - 1);
			return values.GetValue(index);
		}
	}
}
