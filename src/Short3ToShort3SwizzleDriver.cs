/*
 * Swizzles a short3 source field into a driven short3 target. Each output component takes the
 * source component at the index held in X, Y or Z. OnChanges performs the copy. DriveFromXYZ
 * creates the component on the target's nearest parent slot, links both fields and stores the
 * indices.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Short3ToShort3SwizzleDriver : Component
{
	public readonly RelayRef<IField<short3>> Source;

	public readonly FieldDrive<short3> Target;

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
			// An unlinked source reads as (0, 0, 0), so the target is driven to zeros.
			short3 @short = Source.Target?.Value ?? default(short3);
			// A source of (1, 2, 3) with X=2, Y=2 and Z=2 gives (3, 3, 3).
			short3 value = new short3(@short[X], @short[Y], @short[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Short3ToShort3SwizzleDriverExtensions
{
	public static Short3ToShort3SwizzleDriver DriveFromXYZ(this IField<short3> field, IField<short3> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Short3ToShort3SwizzleDriver short3ToShort3SwizzleDriver = nearestParent.AttachComponent<Short3ToShort3SwizzleDriver>();
		short3ToShort3SwizzleDriver.Source.Target = source;
		short3ToShort3SwizzleDriver.Target.Target = field;
		short3ToShort3SwizzleDriver.X.Value = x;
		short3ToShort3SwizzleDriver.Y.Value = y;
		short3ToShort3SwizzleDriver.Z.Value = z;
		return short3ToShort3SwizzleDriver;
	}
}
