/*
 * Component that drives a ulong field from a linked IConvertible source field, converting with the
 * invariant culture whenever the component changes.
 */
using System;
using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers/Convertible Drivers" })]
public class ConvertibleUlongDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<ulong> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToUInt64(CultureInfo.InvariantCulture);
			}
			catch
			{
				// A negative source such as -5 cannot fit in UInt64, so the drive falls back to 0.
				Target.Target.Value = 0uL;
			}
		}
	}
}
