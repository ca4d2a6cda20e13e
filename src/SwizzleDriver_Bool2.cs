/*
 * Drives a bool2 field from two chosen components of another bool2 field. X and Y are source
 * indexes that start at 0 and 1, a plain copy. The extension method attaches and wires up a
 * driver.
 */
using System.ComponentModel;
using Elements.Core;

namespace FenrefenEngine;

[Category(new[] { "Relations/Swizzle Drivers" })]
public class Bool2ToBool2SwizzleDriver : Component
{
	public readonly RelayRef<IField<bool2>> Source;

	public readonly FieldDrive<bool2> Target;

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
		
		// With no source linked, the value falls back to default, so the target is driven to all
		// false.
		bool2 sourceValue = Source.Target?.Value ?? default;
		bool2 targetValue = new bool2(sourceValue[X], sourceValue[Y]);
		Target.Target.Value = targetValue;
	}
}

public static class Bool2ToBool2SwizzleDriverExtensions
{
	public static Bool2ToBool2SwizzleDriver DriveFromXY(this IField<bool2> field, IField<bool2> source, int x = 0, int y = 1)
	{
		var driver = field.FindNearestParent<Slot>().AttachComponent<Bool2ToBool2SwizzleDriver>();
		driver.Source.Target = source;
		driver.Target.Target = field;
		driver.X.Value = x;
		driver.Y.Value = y;
		return driver;
	}
}
