/*
 * Drives an sbyte3 field from an sbyte2 field by indexing the source with X, Y and Z; X and Y
 * start at 0 and 1, while Z starts at -1.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Sbyte2ToSbyte3SwizzleDriver : Component
{
	public readonly RelayRef<IField<sbyte2>> Source;

	public readonly FieldDrive<sbyte3> Target;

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
			sbyte2 value = Source.Target?.Value ?? default(sbyte2);
			Target.Target.Value = new sbyte3(value[X], value[Y], value[Z]);
		}
	}
}
