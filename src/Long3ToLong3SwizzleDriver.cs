/*
 * Permutes the components of a long3 source field into a driven long3 target through three synced
 * indices. OnChanges reads the source value, using zero when the source link is empty. It writes
 * the swizzled vector only while the drive's target link is valid. DriveFromXYZ builds the link on
 * the target's nearest parent slot.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Long3ToLong3SwizzleDriver : Component
{
	public readonly RelayRef<IField<long3>> Source;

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
			long3 @long = Source.Target?.Value ?? default(long3);
			// A source of (7, 8, 9) with X=1, Y=2 and Z=0 gives (8, 9, 7).
			long3 value = new long3(@long[X], @long[Y], @long[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Long3ToLong3SwizzleDriverExtensions
{
	/// <summary>
	/// The new component is returned so callers can retune X, Y or Z after creation.
	/// </summary>
	public static Long3ToLong3SwizzleDriver DriveFromXYZ(this IField<long3> field, IField<long3> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Long3ToLong3SwizzleDriver long3ToLong3SwizzleDriver = nearestParent.AttachComponent<Long3ToLong3SwizzleDriver>();
		long3ToLong3SwizzleDriver.Source.Target = source;
		long3ToLong3SwizzleDriver.Target.Target = field;
		long3ToLong3SwizzleDriver.X.Value = x;
		long3ToLong3SwizzleDriver.Y.Value = y;
		long3ToLong3SwizzleDriver.Z.Value = z;
		return long3ToLong3SwizzleDriver;
	}
}
