/*
 * Component that drives a ushort field from a linked IConvertible source field, converting with
 * the invariant culture whenever the component changes.
 */
using System;
using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers/Convertible Drivers" })]
public class ConvertibleUshortDriver<T> : Component where T : IConvertible
{
	public readonly RelayRef<IField<T>> Source;

	public readonly FieldDrive<ushort> Target;

	public static bool IsValidGenericType => Coder<T>.IsSupported;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			try
			{
				Target.Target.Value = Source.Target.Value.ToUInt16(CultureInfo.InvariantCulture);
			}
			catch
			{
				// A source of 70000 exceeds the UInt16 limit of 65535, so the drive falls back to
				// 0.
				Target.Target.Value = 0;
			}
		}
	}
}
