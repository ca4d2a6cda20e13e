/*
 * Drives a ulong3 field with components picked from another ulong3 field; nothing is written
 * unless the drive link is valid, and an unset source reads as default(ulong3).
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Ulong3ToUlong3SwizzleDriver : Component
{
	public readonly RelayRef<IField<ulong3>> Source;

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
			ulong3 value = Source.Target?.Value ?? default(ulong3);
			Target.Target.Value = new ulong3(value[X], value[Y], value[Z]);
		}
	}
}
