/*
 * Keeps three of the four components of a float4 source field and writes them into a driven float3
 * field. Each of X, Y and Z names a source index, and the valid indices run from 0 to 3. OnChanges
 * reads through Source and writes through Target. DriveFromXYZW creates the component on the
 * target's nearest parent slot and links both fields.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float4ToFloat3SwizzleDriver : Component
{
	public readonly RelayRef<IField<float4>> Source;

	public readonly FieldDrive<float3> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		// The defaults 0, 1 and 2 keep the first three source components and discard the fourth.
		Z.Value = 2;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			float4 @float = Source.Target?.Value ?? default(float4);
			// A source of (1, 2, 3, 4) with X=3, Y=3 and Z=0 gives (4, 4, 1), so an index may
			// repeat.
			float3 value = new float3(@float[X], @float[Y], @float[Z]);
			Target.Target.Value = value;
		}
	}
}
public static class Float4ToFloat3SwizzleDriverExtensions
{
	public static Float4ToFloat3SwizzleDriver DriveFromXYZW(this IField<float3> field, IField<float4> source, int x = 0, int y = 1, int z = 2)
	{
		Slot nearestParent = field.FindNearestParent<Slot>();
		Float4ToFloat3SwizzleDriver float4ToFloat3SwizzleDriver = nearestParent.AttachComponent<Float4ToFloat3SwizzleDriver>();
		float4ToFloat3SwizzleDriver.Source.Target = source;
		float4ToFloat3SwizzleDriver.Target.Target = field;
		float4ToFloat3SwizzleDriver.X.Value = x;
		float4ToFloat3SwizzleDriver.Y.Value = y;
		float4ToFloat3SwizzleDriver.Z.Value = z;
		return float4ToFloat3SwizzleDriver;
	}
}
