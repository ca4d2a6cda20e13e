/*
 * Selects three of the four components of an int4 source field and writes them, in the order named
 * by X, Y and Z, into a driven int3 field. OnChanges makes the selection on each run while the
 * target link is valid. DriveFromXYZW creates the component on the target's nearest parent slot
 * and links it.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Int4ToInt3SwizzleDriver : Component
{
	public readonly RelayRef<IField<int4>> Source;

	public readonly FieldDrive<int3> Target;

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
			// A missing source counts as the zero vector, so with in-range indices the target is
			// driven to (0, 0, 0) rather than left as it was.
			int4 @int = Source.Target?.Value ?? default(int4);
			int3 value = new int3(@int[X], @int[Y], @int[Z]);
			// A source of (1, 2, 3, 4) with X=3, Y=1 and Z=2 gives (4, 2, 3).
			Target.Target.Value = value;
		}
	}
}
public static class Int4ToInt3SwizzleDriverExtensions
{
	public static Int4ToInt3SwizzleDriver DriveFromXYZW(this IField<int3> field, IField<int4> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Int4ToInt3SwizzleDriver int4ToInt3SwizzleDriver = nearestParent.AttachComponent<Int4ToInt3SwizzleDriver>();
		int4ToInt3SwizzleDriver.Source.Target = source;
		int4ToInt3SwizzleDriver.Target.Target = field;
		int4ToInt3SwizzleDriver.X.Value = x;
		int4ToInt3SwizzleDriver.Y.Value = y;
		int4ToInt3SwizzleDriver.Z.Value = z;
		return int4ToInt3SwizzleDriver;
	}
}
