/*
 * Component that drives a char field from a linked IConvertible source field, converting with the
 * invariant culture whenever the component changes.
 */
using System;
using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers/Convertible Drivers" })]
public class ConvertibleCharDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<char> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToChar(CultureInfo.InvariantCulture);
			}
			catch
			{
				// Types with no char conversion, such as double, throw InvalidCastException and
				// yield the null character.
				Target.Target.Value = '\0';
			}
		}
	}
}
