/*
 * Drives a bool2 field from two picked components of a bool3 field. X and Y are source indexes
 * that start at 0 and 1. The extension method attaches a driver and sets its source, target and
 * indexes.
 */
using System.ComponentModel;
using Elements.Core;

namespace FenrefenEngine;

[Category(new[] { "Relations/Swizzle Drivers" })]
public class Bool3ToBool2SwizzleDriver : Component
{
	public readonly RelayRef<IField<bool3>> Source;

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
		
		bool3 sourceValue = Source.Target?.Value ?? default;
		// For example, X = 2 and Y = 0 with source (true, false, false) write (false, true) to the
		// target.
		bool2 targetValue = new bool2(sourceValue[X], sourceValue[Y]);
		Target.Target.Value = targetValue;
	}
}

public static class Bool3ToBool2SwizzleDriverExtensions
{
	public static Bool3ToBool2SwizzleDriver DriveFromXYZ(this IField<bool2> field, IField<bool3> source, int x = 0, int y = 1)
	{
		var driver = field.FindNearestParent<Slot>().AttachComponent<Bool3ToBool2SwizzleDriver>();
		driver.Source.Target = source;
		driver.Target.Target = field;
		driver.X.Value = x;
		driver.Y.Value = y;
		return driver;
	}
}
