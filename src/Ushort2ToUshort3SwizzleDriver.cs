/*
 * Drives a ushort3 field from a ushort2 field, taking source components at indices X, Y and Z; X
 * and Y start at 0 and 1, while Z starts at -1.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Ushort2ToUshort3SwizzleDriver : Component
{
	public readonly RelayRef<IField<ushort2>> Source;

	public readonly FieldDrive<ushort3> Target;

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
			ushort2 value = Source.Target?.Value ?? default(ushort2);
			Target.Target.Value = new ushort3(value[X], value[Y], value[Z]);
		}
	}
}
