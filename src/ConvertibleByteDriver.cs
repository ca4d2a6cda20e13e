/*
 * Component that drives a byte field from a linked IConvertible source field, converting with the
 * invariant culture whenever the component changes.
 */
using System;
using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers/Convertible Drivers" })]
public class ConvertibleByteDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<byte> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToByte(CultureInfo.InvariantCulture);
			}
			catch
			{
				// Input that is out of range or cannot be converted falls back to 0; for example,
				// a source of 300 raises OverflowException.
				Target.Target.Value = 0;
			}
		}
	}
}
