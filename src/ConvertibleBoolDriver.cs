/*
 * Component that drives a bool field from a linked IConvertible source field, converting with the
 * invariant culture whenever the component changes.
 */
using System;
using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers/Convertible Drivers" })]
public class ConvertibleBoolDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<bool> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToBoolean(CultureInfo.InvariantCulture);
			}
			catch
			{
				// Any failed conversion drives false; for example, a string source "yes" raises
				// FormatException here.
				Target.Target.Value = false;
			}
		}
	}
}
