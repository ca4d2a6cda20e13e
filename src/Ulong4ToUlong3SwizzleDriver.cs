/*
 * Drives a ulong3 field from three chosen components of a ulong4 field; X, Y and Z start at 0, 1
 * and 2, so the W component is left out by default.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Ulong4ToUlong3SwizzleDriver : Component
{
	public readonly RelayRef<IField<ulong4>> Source;

	public readonly FieldDrive<ulong3> Target;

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
			ulong4 value = Source.Target?.Value ?? default(ulong4);
			Target.Target.Value = new ulong3(value[X], value[Y], value[Z]);
		}
	}
}
