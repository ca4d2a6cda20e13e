/*
 * Reorders the components of one three-component float field into another, driven float3 field.
 * Source references the field that is read and Target drives the field that is written. X, Y and Z
 * pick which source component lands in each output slot, and OnChanges does the copy. DriveFromXYZ
 * creates and wires the component on the target's nearest parent slot.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float3ToFloat3SwizzleDriver : Component
{
	public readonly RelayRef<IField<float3>> Source;

	public readonly FieldDrive<float3> Target;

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
		// Nothing is written while the drive has no valid target link.
		if (Target.IsLinkValid)
		{
			float3 @float = Source.Target?.Value ?? default(float3);
			// With X=2, Y=1 and Z=0, a source of (1, 2, 3) becomes (3, 2, 1). The defaults 0, 1
			// and 2 copy the source unchanged.
			float3 value = new float3(@float[X], @float[Y], @float[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Float3ToFloat3SwizzleDriverExtensions
{
	public static Float3ToFloat3SwizzleDriver DriveFromXYZ(this IField<float3> field, IField<float3> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Float3ToFloat3SwizzleDriver float3ToFloat3SwizzleDriver = nearestParent.AttachComponent<Float3ToFloat3SwizzleDriver>();
		float3ToFloat3SwizzleDriver.Source.Target = source;
		float3ToFloat3SwizzleDriver.Target.Target = field;
		float3ToFloat3SwizzleDriver.X.Value = x;
		float3ToFloat3SwizzleDriver.Y.Value = y;
		float3ToFloat3SwizzleDriver.Z.Value = z;
		return float3ToFloat3SwizzleDriver;
	}
}
