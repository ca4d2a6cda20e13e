/*
 * Reduces a long4 source field to a driven long3 field by keeping the three source components
 * named by X, Y and Z, in that order. OnChanges copies them through the Source reference and the
 * Target drive. DriveFromXYZW attaches a component to the target's nearest parent slot and sets
 * both links and the indices.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Long4ToLong3SwizzleDriver : Component
{
	public readonly RelayRef<IField<long4>> Source;

	public readonly FieldDrive<long3> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// An empty source reference is treated as (0, 0, 0, 0).
			long4 @long = Source.Target?.Value ?? default(long4);
			// With the defaults 0, 1 and 2, a source of (5, 6, 7, 8) makes the target (5, 6, 7),
			// and the fourth component is ignored.
			long3 value = new long3(@long[X], @long[Y], @long[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Long4ToLong3SwizzleDriverExtensions
{
	public static Long4ToLong3SwizzleDriver DriveFromXYZW(this IField<long3> field, IField<long4> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Long4ToLong3SwizzleDriver long4ToLong3SwizzleDriver = nearestParent.AttachComponent<Long4ToLong3SwizzleDriver>();
		long4ToLong3SwizzleDriver.Source.Target = source;
		long4ToLong3SwizzleDriver.Target.Target = field;
		long4ToLong3SwizzleDriver.X.Value = x;
		long4ToLong3SwizzleDriver.Y.Value = y;
		long4ToLong3SwizzleDriver.Z.Value = z;
		return long4ToLong3SwizzleDriver;
	}
}
