/*
 * Component that drives a uint field from a linked IConvertible source field, converting with the
 * invariant culture whenever the component changes.
 */
using System;
using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers/Convertible Drivers" })]
public class ConvertibleUintDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<uint> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToUInt32(CultureInfo.InvariantCulture);
			}
			catch
			{
				// A negative source such as -1 overflows UInt32, so the drive falls back to 0.
				Target.Target.Value = 0u;
			}
		}
	}
}
