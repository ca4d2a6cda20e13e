/*
 * Seven driver components each read a field of any IConvertible type T and drive a field of one
 * fixed numeric type (sbyte, short, int, long, float, double or decimal) with the converted value.
 * Each change runs OnChanges, which converts with the invariant culture and writes the result only
 * while the drive link is valid and a source is set. Any exception during conversion is swallowed
 * and replaced by a fallback: zero for the integer and decimal drivers, NaN for float and double.
 */
using Elements.Core;
using System;
using System.Globalization;

namespace FenrefenEngine;

[Category("Transform/Drivers/Convertible Drivers")]
public class ConvertibleSbyteDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<sbyte> Target;

	/// <summary>
	/// Gates which T this generic component may be built with; the check rests entirely on
	/// Coder&lt;T&gt;.IsSupported.
	/// </summary>
	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		// With no source or a broken drive link nothing is written, so the target keeps whatever
		// value it last had.
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				// Invariant culture makes a string source such as "-12" convert the same on every
				// machine; a value outside sbyte range, e.g. 300, throws and lands in the catch.
				Target.Target.Value = Source.Target.Value.ToSByte(CultureInfo.InvariantCulture);
			}
			catch
			{
				Target.Target.Value = 0;
			}
		}
	}
}
[Category("Transform/Drivers/Convertible Drivers")]
public class ConvertibleShortDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<short> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToInt16(CultureInfo.InvariantCulture);
			}
			catch
			{
				Target.Target.Value = 0;
			}
		}
	}
}
[Category("Transform/Drivers/Convertible Drivers")]
public class ConvertibleIntDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<int> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				// A double source is rounded to the nearest integer with ties to even by Convert's
				// rules, so 2.5 becomes 2 and 3.5 becomes 4.
				Target.Target.Value = Source.Target.Value.ToInt32(CultureInfo.InvariantCulture);
			}
			catch
			{
				Target.Target.Value = 0;
			}
		}
	}
}
[Category("Transform/Drivers/Convertible Drivers")]
public class ConvertibleLongDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<long> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToInt64(CultureInfo.InvariantCulture);
			}
			catch
			{
				Target.Target.Value = 0L;
			}
		}
	}
}
[Category("Transform/Drivers/Convertible Drivers")]
public class ConvertibleFloatDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<float> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToSingle(CultureInfo.InvariantCulture);
			}
			catch
			{
				// NaN, not zero, marks a failed conversion here, so a failure stays
				// distinguishable from a genuine 0 source.
				Target.Target.Value = float.NaN;
			}
		}
	}
}
[Category("Transform/Drivers/Convertible Drivers")]
public class ConvertibleDoubleDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<double> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToDouble(CultureInfo.InvariantCulture);
			}
			catch
			{
				Target.Target.Value = double.NaN;
			}
		}
	}
}
[Category("Transform/Drivers/Convertible Drivers")]
public class ConvertibleDecimalDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<decimal> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToDecimal(CultureInfo.InvariantCulture);
			}
			catch
			{
				Target.Target.Value = decimal.Zero;
			}
		}
	}
}
