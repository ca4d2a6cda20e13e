/*
 * Widens a two-component int field into a driven int3 field by picking a source component for each
 * output component through the indices X, Y and Z. OnChanges performs the copy whenever it runs
 * with a valid target link. DriveFromXY attaches one such component to the target's nearest parent
 * slot and wires it.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Int2ToInt3SwizzleDriver : Component
{
	public readonly RelayRef<IField<int2>> Source;

	public readonly FieldDrive<int3> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// An unlinked source is read as (0, 0), and the output is then taken from that zero
			// vector.
			int2 @int = Source.Target?.Value ?? default(int2);
			int3 value = new int3(@int[X], @int[Y], @int[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Int2ToInt3SwizzleDriverExtensions
{
	/// <summary>
	/// Returns the new component so callers can change its indices later. The x, y and z defaults
	/// match those that OnAwake sets.
	/// </summary>
	public static Int2ToInt3SwizzleDriver DriveFromXY(this IField<int3> field, IField<int2> source, int x = 0, int y = 1, int z = -1)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Int2ToInt3SwizzleDriver int2ToInt3SwizzleDriver = nearestParent.AttachComponent<Int2ToInt3SwizzleDriver>();
		int2ToInt3SwizzleDriver.Source.Target = source;
		int2ToInt3SwizzleDriver.Target.Target = field;
		int2ToInt3SwizzleDriver.X.Value = x;
		int2ToInt3SwizzleDriver.Y.Value = y;
		int2ToInt3SwizzleDriver.Z.Value = z;
		return int2ToInt3SwizzleDriver;
	}
}
