/*
 * Takes three chosen components of an sbyte4 source field and writes them into a driven sbyte3
 * field. X, Y and Z are synced source indices from 0 to 3. OnChanges combines them with the source
 * value and assigns the result through the Target drive. DriveFromXYZW adds such a component on
 * the target's nearest parent slot and wires it.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Sbyte4ToSbyte3SwizzleDriver : Component
{
	public readonly RelayRef<IField<sbyte4>> Source;

	public readonly FieldDrive<sbyte3> Target;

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
		// Without a valid drive link, the target is left untouched.
		if (Target.IsLinkValid)
		{
			sbyte4 @sbyte = Source.Target?.Value ?? default(sbyte4);
			// A source of (-1, 2, -3, 4) with X=3, Y=2 and Z=0 gives (4, -3, -1).
			sbyte3 value = new sbyte3(@sbyte[X], @sbyte[Y], @sbyte[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Sbyte4ToSbyte3SwizzleDriverExtensions
{
	public static Sbyte4ToSbyte3SwizzleDriver DriveFromXYZW(this IField<sbyte3> field, IField<sbyte4> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Sbyte4ToSbyte3SwizzleDriver sbyte4ToSbyte3SwizzleDriver = nearestParent.AttachComponent<Sbyte4ToSbyte3SwizzleDriver>();
		sbyte4ToSbyte3SwizzleDriver.Source.Target = source;
		sbyte4ToSbyte3SwizzleDriver.Target.Target = field;
		sbyte4ToSbyte3SwizzleDriver.X.Value = x;
		sbyte4ToSbyte3SwizzleDriver.Y.Value = y;
		sbyte4ToSbyte3SwizzleDriver.Z.Value = z;
		return sbyte4ToSbyte3SwizzleDriver;
	}
}
