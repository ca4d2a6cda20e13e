/*
 * Widens a short2 source field into a driven short3 field, where each output component copies the
 * source component whose index is stored in X, Y or Z. OnChanges rebuilds the target from the
 * current source value. DriveFromXY places a new component on the target field's nearest parent
 * slot and links the source, target and indices.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Short2ToShort3SwizzleDriver : Component
{
	public readonly RelayRef<IField<short2>> Source;

	public readonly FieldDrive<short3> Target;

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
			// A null source reference yields default(short2), so the drive still writes a value.
			short2 @short = Source.Target?.Value ?? default(short2);
			short3 value = new short3(@short[X], @short[Y], @short[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Short2ToShort3SwizzleDriverExtensions
{
	/// <summary>
	/// The x, y and z parameters default to the same indices that OnAwake assigns.
	/// </summary>
	public static Short2ToShort3SwizzleDriver DriveFromXY(this IField<short3> field, IField<short2> source, int x = 0, int y = 1, int z = -1)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Short2ToShort3SwizzleDriver short2ToShort3SwizzleDriver = nearestParent.AttachComponent<Short2ToShort3SwizzleDriver>();
		short2ToShort3SwizzleDriver.Source.Target = source;
		short2ToShort3SwizzleDriver.Target.Target = field;
		short2ToShort3SwizzleDriver.X.Value = x;
		short2ToShort3SwizzleDriver.Y.Value = y;
		short2ToShort3SwizzleDriver.Z.Value = z;
		return short2ToShort3SwizzleDriver;
	}
}
