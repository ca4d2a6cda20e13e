/*
 * Twelve components copy a source vector of two, three or four int, long, float or double elements
 * into a four-element vector field of the same element type. Each output element is picked from
 * the source by an index held in the synced X, Y, Z and W fields. Each component reads the source
 * through a relay reference and rebuilds the output on every OnChanges call, but writes it only
 * while its field drive link is valid. An unset source is read as the default, all-zero vector.
 * Each component has a paired extension method that attaches it to the target field's nearest
 * parent slot, links the source and target, and stores the four indices.
 */
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Int2ToInt4SwizzleDriver : Component
{
	// Reference to the two-element field whose current Value is read. When it points at nothing,
	// OnChanges uses default(int2) instead.
	public readonly RelayRef<IField<int2>> Source;

	// Drive link to the four-element output. OnChanges writes through it only while IsLinkValid is
	// true, so an unlinked driver changes nothing.
	public readonly FieldDrive<int4> Target;

	// Source index used for output element x. X, Y, Z and W are each passed straight to the
	// source's indexer, and this class does no range check on them.
	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	// By default, source x and y are copied into output x and y. Z and W start at -1, and that
	// value is handed to the indexer unchanged.
	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = -1;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
            // A null Source.Target falls back to default(int2), whose elements are both zero. The
            // output is then built from zeros rather than throwing.
            var value = Source.Target?.Value ?? default(int2);
			// Example: a source of (5, 7) with X = 1 and Y = 0 puts 7 in output x and 5 in output
			// y. Z and W choose their elements in the same way.
			int4 swizzled = new int4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	// Static factory that returns a new instance not attached to any slot.
	public static Int2ToInt4SwizzleDriver __New()
	{
		return new Int2ToInt4SwizzleDriver();
	}
}

public static class Int2ToInt4SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches a new driver to the slot nearest above the target field, links the source and
	/// target, and stores the four indices. The parameter defaults match OnAwake, so a call with
	/// only the field and source copies x and y. The component is returned for further setup.
	/// </summary>
	public static Int2ToInt4SwizzleDriver DriveFromXY(this IField<int4> field, IField<int2> source, int x = 0, int y = 1, int z = -1, int w = -1)
	{
		Int2ToInt4SwizzleDriver int2ToInt4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Int2ToInt4SwizzleDriver>();
		int2ToInt4SwizzleDriver.Source.Target = source;
		int2ToInt4SwizzleDriver.Target.Target = field;
		int2ToInt4SwizzleDriver.X.Value = x;
		int2ToInt4SwizzleDriver.Y.Value = y;
		int2ToInt4SwizzleDriver.Z.Value = z;
		int2ToInt4SwizzleDriver.W.Value = w;
		return int2ToInt4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Int3ToInt4SwizzleDriver : Component
{
	// Three-element source. A null target is read as default(int3) in OnChanges.
	public readonly RelayRef<IField<int3>> Source;

	public readonly FieldDrive<int4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	// By default, all three source elements are copied in order, and only W starts at -1.
	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
            var value = Source.Target?.Value ?? default(int3);
			// Example: a source of (1, 2, 3) with X = 2, Y = 1 and Z = 0 gives output x, y, z of
			// (3, 2, 1).
			int4 swizzled = new int4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Int3ToInt4SwizzleDriver __New()
	{
		return new Int3ToInt4SwizzleDriver();
	}
}

public static class Int3ToInt4SwizzleDriverExtensions
{
	/// <summary>
	/// Same setup as the two-element version, but z defaults to 2, so a call with only the field
	/// and source copies x, y and z in order.
	/// </summary>
	public static Int3ToInt4SwizzleDriver DriveFromXYZ(this IField<int4> field, IField<int3> source, int x = 0, int y = 1, int z = 2, int w = -1)
	{
		Int3ToInt4SwizzleDriver int3ToInt4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Int3ToInt4SwizzleDriver>();
		int3ToInt4SwizzleDriver.Source.Target = source;
		int3ToInt4SwizzleDriver.Target.Target = field;
		int3ToInt4SwizzleDriver.X.Value = x;
		int3ToInt4SwizzleDriver.Y.Value = y;
		int3ToInt4SwizzleDriver.Z.Value = z;
		int3ToInt4SwizzleDriver.W.Value = w;
		return int3ToInt4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Int4ToInt4SwizzleDriver : Component
{
	// Four-element source of the same type as the output, so this driver can reorder or repeat
	// elements.
	public readonly RelayRef<IField<int4>> Source;

	public readonly FieldDrive<int4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		// With indices 0 to 3, the output is an element-for-element copy of the source.
		W.Value = 3;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
            var value = Source.Target?.Value ?? default(int4);
			// Example: X = 3, Y = 2, Z = 1, W = 0 on a source of (1, 2, 3, 4) gives (4, 3, 2, 1).
			// Repeated indices are allowed: all 0 gives (1, 1, 1, 1).
			int4 swizzled = new int4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Int4ToInt4SwizzleDriver __New()
	{
		return new Int4ToInt4SwizzleDriver();
	}
}

public static class Int4ToInt4SwizzleDriverExtensions
{
	/// <summary>
	/// Defaults 0, 1, 2 and 3 give a straight copy. Passing other indices sets up a reordering in a
	/// single call.
	/// </summary>
	public static Int4ToInt4SwizzleDriver DriveFromXYZW(this IField<int4> field, IField<int4> source, int x = 0, int y = 1, int z = 2, int w = 3)
	{
		Int4ToInt4SwizzleDriver int4ToInt4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Int4ToInt4SwizzleDriver>();
		int4ToInt4SwizzleDriver.Source.Target = source;
		int4ToInt4SwizzleDriver.Target.Target = field;
		int4ToInt4SwizzleDriver.X.Value = x;
		int4ToInt4SwizzleDriver.Y.Value = y;
		int4ToInt4SwizzleDriver.Z.Value = z;
		int4ToInt4SwizzleDriver.W.Value = w;
		return int4ToInt4SwizzleDriver;
	}
}


[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Long2ToLong4SwizzleDriver : Component
{
	public readonly RelayRef<IField<long2>> Source;

	public readonly FieldDrive<long4> Target;

	// The indices stay int even though the elements are long, because they select positions, not
	// values.
	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = -1;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// A null Source.Target gives default(long2), so both source elements read as zero.
			var value = Source.Target?.Value ?? default(long2);
			// Each long element is copied unchanged into its chosen output slot. Example: (10, 20)
			// with X = 1 and Y = 1 gives 20 in both output x and output y.
			long4 swizzled = new long4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Long2ToLong4SwizzleDriver __New()
	{
		return new Long2ToLong4SwizzleDriver();
	}
}

public static class Long2ToLong4SwizzleDriverExtensions
{
	/// <summary>
	/// The field must already sit under a slot, because the driver is attached to the nearest
	/// parent slot found from it.
	/// </summary>
	public static Long2ToLong4SwizzleDriver DriveFromXY(this IField<long4> field, IField<long2> source, int x = 0, int y = 1, int z = -1, int w = -1)
	{
		Long2ToLong4SwizzleDriver long2ToLong4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Long2ToLong4SwizzleDriver>();
		long2ToLong4SwizzleDriver.Source.Target = source;
		long2ToLong4SwizzleDriver.Target.Target = field;
		long2ToLong4SwizzleDriver.X.Value = x;
		long2ToLong4SwizzleDriver.Y.Value = y;
		long2ToLong4SwizzleDriver.Z.Value = z;
		long2ToLong4SwizzleDriver.W.Value = w;
		return long2ToLong4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Long3ToLong4SwizzleDriver : Component
{
	public readonly RelayRef<IField<long3>> Source;

	public readonly FieldDrive<long4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// The fallback when no source is linked is default(long3), which has three zero
			// elements.
			var value = Source.Target?.Value ?? default(long3);
			long4 swizzled = new long4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Long3ToLong4SwizzleDriver __New()
	{
		return new Long3ToLong4SwizzleDriver();
	}
}

public static class Long3ToLong4SwizzleDriverExtensions
{
	/// <summary>
	/// The defaults mirror OnAwake: x, y and z copied in order, and w at -1.
	/// </summary>
	public static Long3ToLong4SwizzleDriver DriveFromXYZ(this IField<long4> field, IField<long3> source, int x = 0, int y = 1, int z = 2, int w = -1)
	{
		Long3ToLong4SwizzleDriver long3ToLong4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Long3ToLong4SwizzleDriver>();
		long3ToLong4SwizzleDriver.Source.Target = source;
		long3ToLong4SwizzleDriver.Target.Target = field;
		long3ToLong4SwizzleDriver.X.Value = x;
		long3ToLong4SwizzleDriver.Y.Value = y;
		long3ToLong4SwizzleDriver.Z.Value = z;
		long3ToLong4SwizzleDriver.W.Value = w;
		return long3ToLong4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Long4ToLong4SwizzleDriver : Component
{
	public readonly RelayRef<IField<long4>> Source;

	public readonly FieldDrive<long4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = 3;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// A null source gives default(long4), so any valid indices produce an all-zero output.
			var value = Source.Target?.Value ?? default(long4);
			long4 swizzled = new long4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Long4ToLong4SwizzleDriver __New()
	{
		return new Long4ToLong4SwizzleDriver();
	}
}

public static class Long4ToLong4SwizzleDriverExtensions
{
	/// <summary>
	/// The driver is attached beside the target field, and the source can be any long4 field,
	/// including one on another slot.
	/// </summary>
	public static Long4ToLong4SwizzleDriver DriveFromXYZW(this IField<long4> field, IField<long4> source, int x = 0, int y = 1, int z = 2, int w = 3)
	{
		Long4ToLong4SwizzleDriver long4ToLong4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Long4ToLong4SwizzleDriver>();
		long4ToLong4SwizzleDriver.Source.Target = source;
		long4ToLong4SwizzleDriver.Target.Target = field;
		long4ToLong4SwizzleDriver.X.Value = x;
		long4ToLong4SwizzleDriver.Y.Value = y;
		long4ToLong4SwizzleDriver.Z.Value = z;
		long4ToLong4SwizzleDriver.W.Value = w;
		return long4ToLong4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Float2ToFloat4SwizzleDriver : Component
{
	public readonly RelayRef<IField<float2>> Source;

	// The output is written only through this drive, and only after the link check in OnChanges.
	public readonly FieldDrive<float4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = -1;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// When no source is linked, default(float2) makes both elements 0, so the output is
			// rebuilt from zeros.
			var value = Source.Target?.Value ?? default(float2);
			// Example: a source of (0.5, 2) with X = 1 and Y = 0 gives 2 in output x and 0.5 in
			// output y.
			float4 swizzled = new float4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Float2ToFloat4SwizzleDriver __New()
	{
		return new Float2ToFloat4SwizzleDriver();
	}
}

public static class Float2ToFloat4SwizzleDriverExtensions
{
	/// <summary>
	/// Indices are written after Source and Target are linked. The returned driver can be changed
	/// later through its X, Y, Z and W fields.
	/// </summary>
	public static Float2ToFloat4SwizzleDriver DriveFromXY(this IField<float4> field, IField<float2> source, int x = 0, int y = 1, int z = -1, int w = -1)
	{
		Float2ToFloat4SwizzleDriver float2ToFloat4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Float2ToFloat4SwizzleDriver>();
		float2ToFloat4SwizzleDriver.Source.Target = source;
		float2ToFloat4SwizzleDriver.Target.Target = field;
		float2ToFloat4SwizzleDriver.X.Value = x;
		float2ToFloat4SwizzleDriver.Y.Value = y;
		float2ToFloat4SwizzleDriver.Z.Value = z;
		float2ToFloat4SwizzleDriver.W.Value = w;
		return float2ToFloat4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Float3ToFloat4SwizzleDriver : Component
{
	public readonly RelayRef<IField<float3>> Source;

	public readonly FieldDrive<float4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// The fallback vector is default(float3), with all three elements zero.
			var value = Source.Target?.Value ?? default(float3);
			float4 swizzled = new float4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Float3ToFloat4SwizzleDriver __New()
	{
		return new Float3ToFloat4SwizzleDriver();
	}
}

public static class Float3ToFloat4SwizzleDriverExtensions
{
	/// <summary>
	/// The default arguments give the same mapping as OnAwake.
	/// </summary>
	public static Float3ToFloat4SwizzleDriver DriveFromXYZ(this IField<float4> field, IField<float3> source, int x = 0, int y = 1, int z = 2, int w = -1)
	{
		Float3ToFloat4SwizzleDriver float3ToFloat4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Float3ToFloat4SwizzleDriver>();
		float3ToFloat4SwizzleDriver.Source.Target = source;
		float3ToFloat4SwizzleDriver.Target.Target = field;
		float3ToFloat4SwizzleDriver.X.Value = x;
		float3ToFloat4SwizzleDriver.Y.Value = y;
		float3ToFloat4SwizzleDriver.Z.Value = z;
		float3ToFloat4SwizzleDriver.W.Value = w;
		return float3ToFloat4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Float4ToFloat4SwizzleDriver : Component
{
	public readonly RelayRef<IField<float4>> Source;

	public readonly FieldDrive<float4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = 3;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			var value = Source.Target?.Value ?? default(float4);
			// Example: X = 0, Y = 0, Z = 0, W = 3 on (1, 2, 3, 4) gives (1, 1, 1, 4).
			float4 swizzled = new float4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Float4ToFloat4SwizzleDriver __New()
	{
		return new Float4ToFloat4SwizzleDriver();
	}
}

public static class Float4ToFloat4SwizzleDriverExtensions
{
	/// <summary>
	/// With the default arguments, the target field becomes a copy of the source field.
	/// </summary>
	public static Float4ToFloat4SwizzleDriver DriveFromXYZW(this IField<float4> field, IField<float4> source, int x = 0, int y = 1, int z = 2, int w = 3)
	{
		Float4ToFloat4SwizzleDriver float4ToFloat4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Float4ToFloat4SwizzleDriver>();
		float4ToFloat4SwizzleDriver.Source.Target = source;
		float4ToFloat4SwizzleDriver.Target.Target = field;
		float4ToFloat4SwizzleDriver.X.Value = x;
		float4ToFloat4SwizzleDriver.Y.Value = y;
		float4ToFloat4SwizzleDriver.Z.Value = z;
		float4ToFloat4SwizzleDriver.W.Value = w;
		return float4ToFloat4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Double2ToDouble4SwizzleDriver : Component
{
	public readonly RelayRef<IField<double2>> Source;

	public readonly FieldDrive<double4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = -1;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// default(double2) stands in for an unlinked source, so both elements read as zero.
			var value = Source.Target?.Value ?? default(double2);
			double4 swizzled = new double4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Double2ToDouble4SwizzleDriver __New()
	{
		return new Double2ToDouble4SwizzleDriver();
	}
}

public static class Double2ToDouble4SwizzleDriverExtensions
{
	/// <summary>
	/// Same pattern as the other two-element helpers, for double vectors.
	/// </summary>
	public static Double2ToDouble4SwizzleDriver DriveFromXY(this IField<double4> field, IField<double2> source, int x = 0, int y = 1, int z = -1, int w = -1)
	{
		Double2ToDouble4SwizzleDriver double2ToDouble4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Double2ToDouble4SwizzleDriver>();
		double2ToDouble4SwizzleDriver.Source.Target = source;
		double2ToDouble4SwizzleDriver.Target.Target = field;
		double2ToDouble4SwizzleDriver.X.Value = x;
		double2ToDouble4SwizzleDriver.Y.Value = y;
		double2ToDouble4SwizzleDriver.Z.Value = z;
		double2ToDouble4SwizzleDriver.W.Value = w;
		return double2ToDouble4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Double3ToDouble4SwizzleDriver : Component
{
	public readonly RelayRef<IField<double3>> Source;

	public readonly FieldDrive<double4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = -1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			var value = Source.Target?.Value ?? default(double3);
			// Example: (1.5, 2.5, 3.5) with X = 1, Y = 2 and Z = 0 gives output x, y, z of (2.5,
			// 3.5, 1.5).
			double4 swizzled = new double4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Double3ToDouble4SwizzleDriver __New()
	{
		return new Double3ToDouble4SwizzleDriver();
	}
}

public static class Double3ToDouble4SwizzleDriverExtensions
{
	/// <summary>
	/// The driver is placed on the target field's nearest parent slot, and the four indices are
	/// stored in the same X, Y, Z, W order as the parameters.
	/// </summary>
	public static Double3ToDouble4SwizzleDriver DriveFromXYZ(this IField<double4> field, IField<double3> source, int x = 0, int y = 1, int z = 2, int w = -1)
	{
		Double3ToDouble4SwizzleDriver double3ToDouble4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Double3ToDouble4SwizzleDriver>();
		double3ToDouble4SwizzleDriver.Source.Target = source;
		double3ToDouble4SwizzleDriver.Target.Target = field;
		double3ToDouble4SwizzleDriver.X.Value = x;
		double3ToDouble4SwizzleDriver.Y.Value = y;
		double3ToDouble4SwizzleDriver.Z.Value = z;
		double3ToDouble4SwizzleDriver.W.Value = w;
		return double3ToDouble4SwizzleDriver;
	}
}

[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Double4ToDouble4SwizzleDriver : Component
{
	public readonly RelayRef<IField<double4>> Source;

	public readonly FieldDrive<double4> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = 3;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// An unlinked source gives default(double4), so every selected element is zero.
			var value = Source.Target?.Value ?? default(double4);
			double4 swizzled = new double4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}
	}

	public static Double4ToDouble4SwizzleDriver __New()
	{
		return new Double4ToDouble4SwizzleDriver();
	}
}

public static class Double4ToDouble4SwizzleDriverExtensions
{
	/// <summary>
	/// Indices 0 to 3 give a direct copy. Any permutation or repetition of them reorders the double
	/// elements in the same way as the other four-element drivers.
	/// </summary>
	public static Double4ToDouble4SwizzleDriver DriveFromXYZW(this IField<double4> field, IField<double4> source, int x = 0, int y = 1, int z = 2, int w = 3)
	{
		Double4ToDouble4SwizzleDriver double4ToDouble4SwizzleDriver = field.FindNearestParent<Slot>(null).AttachComponent<Double4ToDouble4SwizzleDriver>();
		double4ToDouble4SwizzleDriver.Source.Target = source;
		double4ToDouble4SwizzleDriver.Target.Target = field;
		double4ToDouble4SwizzleDriver.X.Value = x;
		double4ToDouble4SwizzleDriver.Y.Value = y;
		double4ToDouble4SwizzleDriver.Z.Value = z;
		double4ToDouble4SwizzleDriver.W.Value = w;
		return double4ToDouble4SwizzleDriver;
	}
}
