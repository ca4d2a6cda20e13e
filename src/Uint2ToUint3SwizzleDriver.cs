/*
 * Drives a uint3 field from a uint2 field, taking source components at indices X, Y and Z; X and Y
 * start at 0 and 1, while Z starts at -1.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Uint2ToUint3SwizzleDriver : Component
{
	public readonly RelayRef<IField<uint2>> Source;

	public readonly FieldDrive<uint3> Target;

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
			uint2 value = Source.Target?.Value ?? default(uint2);
			Target.Target.Value = new uint3(value[X], value[Y], value[Z]);
		}
	}
}
