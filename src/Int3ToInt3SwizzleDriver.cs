/*
 * Rearranges the components of an int3 source field into a driven int3 target field. Each output
 * component takes the source component whose index is stored in X, Y or Z. OnChanges recomputes
 * the target from the source. DriveFromXYZ adds the component to the target's nearest parent slot
 * and fills in the source, target and indices.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Int3ToInt3SwizzleDriver : Component
{
	public readonly RelayRef<IField<int3>> Source;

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
			int3 @int = Source.Target?.Value ?? default(int3);
			// A source of (4, 5, 6) with X=0, Y=0 and Z=2 gives (4, 4, 6).
			int3 value = new int3(@int[X], @int[Y], @int[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Int3ToInt3SwizzleDriverExtensions
{
	/// <summary>
	/// Passing the defaults 0, 1 and 2 mirrors the source field unchanged into the target.
	/// </summary>
	public static Int3ToInt3SwizzleDriver DriveFromXYZ(this IField<int3> field, IField<int3> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Int3ToInt3SwizzleDriver int3ToInt3SwizzleDriver = nearestParent.AttachComponent<Int3ToInt3SwizzleDriver>();
		int3ToInt3SwizzleDriver.Source.Target = source;
		int3ToInt3SwizzleDriver.Target.Target = field;
		int3ToInt3SwizzleDriver.X.Value = x;
		int3ToInt3SwizzleDriver.Y.Value = y;
		int3ToInt3SwizzleDriver.Z.Value = z;
		return int3ToInt3SwizzleDriver;
	}
}
