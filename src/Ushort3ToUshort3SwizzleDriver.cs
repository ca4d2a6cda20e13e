/*
 * Drives a ushort3 field with a reordering of another ushort3 field; with X=2, Y=0, Z=1 the source
 * (10,20,30) becomes (30,10,20).
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Ushort3ToUshort3SwizzleDriver : Component
{
	public readonly RelayRef<IField<ushort3>> Source;

	public readonly FieldDrive<ushort3> Target;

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
			ushort3 value = Source.Target?.Value ?? default(ushort3);
			Target.Target.Value = new ushort3(value[X], value[Y], value[Z]);
		}
	}
}
