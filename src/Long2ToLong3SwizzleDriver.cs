/*
 * Extends a two-component long source field to a driven long3 field. Each output component takes
 * the source component at the index stored in X, Y or Z. Inside OnChanges, the source is read
 * through a reference and the target is written through a drive. DriveFromXY attaches and
 * configures the component on the target's nearest parent slot.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Long2ToLong3SwizzleDriver : Component
{
	public readonly RelayRef<IField<long2>> Source;

	public readonly FieldDrive<long3> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		// This matches the z default of DriveFromXY, so both creation paths start from the same
		// indices.
		Z.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			long2 @long = Source.Target?.Value ?? default(long2);
			// A source of (10, 20) with X=1 and Y=1 makes the first two outputs 20 and 20.
			long3 value = new long3(@long[X], @long[Y], @long[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Long2ToLong3SwizzleDriverExtensions
{
	public static Long2ToLong3SwizzleDriver DriveFromXY(this IField<long3> field, IField<long2> source, int x = 0, int y = 1, int z = -1)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Long2ToLong3SwizzleDriver long2ToLong3SwizzleDriver = nearestParent.AttachComponent<Long2ToLong3SwizzleDriver>();
		long2ToLong3SwizzleDriver.Source.Target = source;
		long2ToLong3SwizzleDriver.Target.Target = field;
		long2ToLong3SwizzleDriver.X.Value = x;
		long2ToLong3SwizzleDriver.Y.Value = y;
		long2ToLong3SwizzleDriver.Z.Value = z;
		return long2ToLong3SwizzleDriver;
	}
}
