// Replacement for Elements.Core: EnumUtil, stepping an enum value through its defined values.
using System;

namespace Elements.Core
{
	public static class EnumUtil
	{
		/// <summary>
		/// The defined value delta steps after the given one (in the order of their numbers),
		/// wrapping around at the ends when circular, else stopping at them; a value that is not
		/// defined starts from the first.
		/// </summary>
		public static object ShiftEnum(IConvertible value, int delta, bool circular = true)
		{
			Type type = value.GetType();
			Array values = Enum.GetValues(type);
			if (values.Length == 0)
			{
				return value;
			}
			int index = Array.IndexOf(values, value);
			index = Math.Max(index, 0) + delta;
			index = circular ? (index % values.Length + values.Length) % values.Length : Math.Clamp(index, 0, values.Length - 1);
			return values.GetValue(index);
		}

		public static E ShiftEnum<E>(this E value, int delta, bool circular = true) where E : Enum
		{
			return (E)ShiftEnum((IConvertible)value, delta, circular);
		}
	}
}
