/*
 * Drives a byte2 field from two chosen components of another byte2 field. X and Y pick source
 * indexes, starting at 0 and 1. The extension method attaches and links a configured driver.
 */
using System.ComponentModel;
using Elements.Core;

namespace FenrefenEngine;

[Category(new[] { "Relations/Swizzle Drivers" })]
public class Byte2ToByte2SwizzleDriver : Component
{
	public readonly RelayRef<IField<byte2>> Source;

	public readonly FieldDrive<byte2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}
	protected override void OnChanges()
	{
		if (!Target.IsLinkValid)
			return;
		
		// A missing source yields a default byte2, so the target is driven to (0, 0) until a
		// source is linked.
		byte2 sourceValue = Source.Target?.Value ?? default;
		byte2 targetValue = new byte2(sourceValue[X], sourceValue[Y]);
		Target.Target.Value = targetValue;
	}
}

public static class Byte2ToByte2SwizzleDriverExtensions
{
	public static Byte2ToByte2SwizzleDriver DriveFromXY(this IField<byte2> field, IField<byte2> source, int x = 0, int y = 1)
	{
		var driver = field.FindNearestParent<Slot>().AttachComponent<Byte2ToByte2SwizzleDriver>();
		driver.Source.Target = source;
		driver.Target.Target = field;
		driver.X.Value = x;
		driver.Y.Value = y;
		return driver;
	}
}
