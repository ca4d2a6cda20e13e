/*
 * Drives a ushort2 field from any two components of a ushort4 field, chosen by X and Y, which
 * start at 0 and 1. The extension method attaches the driver and sets its links and indexes.
 */
using System.ComponentModel;
using Elements.Core;

namespace FenrefenEngine;

[Category(new[] { "Relations/Swizzle Drivers" })]
public class Ushort4ToUshort2SwizzleDriver : Component
{
	public readonly RelayRef<IField<ushort4>> Source;

	public readonly FieldDrive<ushort2> Target;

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
		
		// With no source linked, the default ushort4 is read, so the target is driven to (0, 0).
		ushort4 sourceValue = Source.Target?.Value ?? default;
		ushort2 targetValue = new ushort2(sourceValue[X], sourceValue[Y]);
		Target.Target.Value = targetValue;
	}
}

public static class Ushort4ToUshort2SwizzleDriverExtensions
{
	public static Ushort4ToUshort2SwizzleDriver DriveFromXYZW(this IField<ushort2> field, IField<ushort4> source, int x = 0, int y = 1)
	{
		var driver = field.FindNearestParent<Slot>().AttachComponent<Ushort4ToUshort2SwizzleDriver>();
		driver.Source.Target = source;
		driver.Target.Target = field;
		driver.X.Value = x;
		driver.Y.Value = y;
		return driver;
	}
}
