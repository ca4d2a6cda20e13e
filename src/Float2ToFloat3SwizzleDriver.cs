/*
 * Builds a three-component float vector from chosen components of a two-component source field and
 * writes it into a driven field. X, Y and Z hold source indices. OnChanges reads the source
 * through Source and writes the result through Target. DriveFromXY attaches the component to the
 * field's nearest parent slot and sets all five members.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float2ToFloat3SwizzleDriver : Component
{
	public readonly RelayRef<IField<float2>> Source;

	public readonly FieldDrive<float3> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		// These are the same defaults as the x, y and z parameters of DriveFromXY.
		Z.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// With no source field linked, a zero vector is swizzled instead, so the target still
			// receives a value.
			float2 @float = Source.Target?.Value ?? default(float2);
			// A source of (3, 8) with X=1 and Y=0 yields 8 and 3 as the first two output
			// components.
			float3 value = new float3(@float[X], @float[Y], @float[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Float2ToFloat3SwizzleDriverExtensions
{
	public static Float2ToFloat3SwizzleDriver DriveFromXY(this IField<float3> field, IField<float2> source, int x = 0, int y = 1, int z = -1)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Float2ToFloat3SwizzleDriver float2ToFloat3SwizzleDriver = nearestParent.AttachComponent<Float2ToFloat3SwizzleDriver>();
		float2ToFloat3SwizzleDriver.Source.Target = source;
		float2ToFloat3SwizzleDriver.Target.Target = field;
		float2ToFloat3SwizzleDriver.X.Value = x;
		float2ToFloat3SwizzleDriver.Y.Value = y;
		float2ToFloat3SwizzleDriver.Z.Value = z;
		return float2ToFloat3SwizzleDriver;
	}
}
