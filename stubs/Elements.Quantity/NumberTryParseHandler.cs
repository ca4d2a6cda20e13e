// Replacement for Elements.Quantity's NumberTryParseHandler: the signature of a number parser, as double.TryParse has it.
using System;
using System.Globalization;

namespace Elements.Quantity
{
	public delegate bool NumberTryParseHandler<T>(string str, NumberStyles style, IFormatProvider provider, out T value);
}
