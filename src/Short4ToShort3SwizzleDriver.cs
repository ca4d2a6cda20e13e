/*
 * Narrows a short4 source field to a driven short3 field, keeping the three source components
 * selected by X, Y and Z. The Source reference supplies the value, and the Target drive receives
 * the result in OnChanges. DriveFromXYZW attaches one such component to the target's nearest
 * parent slot and sets all of its members.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Short4ToShort3SwizzleDriver : Component
{
	public readonly RelayRef<IField<short4>> Source;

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
		// Writing requires a valid drive link, and otherwise the change pass does nothing.
		if (Target.IsLinkValid)
		{
			short4 @short = Source.Target?.Value ?? default(short4);
			// A source of (9, 8, 7, 6) with X=0, Y=3 and Z=1 gives (9, 6, 8).
			short3 value = new short3(@short[X], @short[Y], @short[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Short4ToShort3SwizzleDriverExtensions
{
	/// <summary>
	/// Returns the attached component so its indices or links can be changed afterwards.
	/// </summary>
	public static Short4ToShort3SwizzleDriver DriveFromXYZW(this IField<short3> field, IField<short4> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Short4ToShort3SwizzleDriver short4ToShort3SwizzleDriver = nearestParent.AttachComponent<Short4ToShort3SwizzleDriver>();
		short4ToShort3SwizzleDriver.Source.Target = source;
		short4ToShort3SwizzleDriver.Target.Target = field;
		short4ToShort3SwizzleDriver.X.Value = x;
		short4ToShort3SwizzleDriver.Y.Value = y;
		short4ToShort3SwizzleDriver.Z.Value = z;
		return short4ToShort3SwizzleDriver;
	}
}
