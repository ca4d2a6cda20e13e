/*
 * Keeps a two-component integer vector field driven by two chosen components of another vector of
 * the same element type, which has two, three or four components. Each driver component holds a
 * relay reference to the source field, a field drive on the output field, and two synchronized
 * indices. Whenever its state changes, it reads the source, picks the components at X and Y, and
 * writes the new pair into the driven field. A missing source gives a default vector instead of
 * skipping the write, while an invalid drive link makes the update do nothing. Every driver has a
 * companion extension method that attaches it to the slot nearest the output field, links source
 * and output, stores the indices, and returns the component.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Builds a uint2 from two components of another uint2; with the default indices the source passes
/// through unchanged, and with X=1, Y=0 a source of (3, 8) becomes (8, 3).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Uint2ToUint2SwizzleDriver : Component
{
	// Field whose components are read; it may be left empty, in which case the output falls back
	// to the default vector.
	public readonly RelayRef<IField<uint2>> Source;

	// Drive link to the field this component writes; nothing is written unless this link is valid.
	public readonly FieldDrive<uint2> Target;

	// Position in the source vector for the output's first component; 0 and 1 address the two
	// components of a uint2, and X and Y may be equal to repeat one component.
	public readonly Sync<int> X;

	// Position for the output's second component, used the same way as X.
	public readonly Sync<int> Y;

	// Starts in identity order so a freshly added driver passes the first two source components
	// through in place.
	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	// Rebuilds the whole output on every change, so the result depends only on the current source
	// value and indices, never on earlier writes.
	protected override void OnChanges()
	{
		// Guarding on the link keeps the write from going through an unset or broken Target.
		if (Target.IsLinkValid)
		{
			// The null-conditional read turns an empty Source into default(uint2), so clearing the
			// source resets the driven field instead of leaving its last value in place.
			uint2 value = Source.Target?.Value ?? default(uint2);
			// value[X] and value[Y] use the Sync<int> fields directly as indices and pick
			// components by position.
			uint2 swizzled = new uint2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Uint2ToUint2SwizzleDriverExtensions
{
	/// <summary>
	/// Sets up a uint2 driver in one call; the defaults x=0 and y=1 keep the source order, and the
	/// returned component can be adjusted afterwards.
	/// </summary>
	public static Uint2ToUint2SwizzleDriver DriveFromXY(this IField<uint2> field, IField<uint2> source, int x = 0, int y = 1)
	{
		// The driver is placed on the slot that contains the driven field, not on the source's
		// slot, so it lives and is found alongside its output.
		Uint2ToUint2SwizzleDriver uint2ToUint2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Uint2ToUint2SwizzleDriver>(runOnAttachBehavior: true);
		uint2ToUint2SwizzleDriver.Source.Target = source;
		uint2ToUint2SwizzleDriver.Target.Target = field;
		// Indices are written after both links are in place.
		uint2ToUint2SwizzleDriver.X.Value = x;
		uint2ToUint2SwizzleDriver.Y.Value = y;
		return uint2ToUint2SwizzleDriver;
	}
}
/// <summary>
/// Narrows a uint3 to a uint2 with indices 0 to 2: a source of (5, 7, 9) with X=2, Y=0 yields (9,
/// 5), and the defaults yield (5, 7), dropping the third component.
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Uint3ToUint2SwizzleDriver : Component
{
	public readonly RelayRef<IField<uint3>> Source;

	public readonly FieldDrive<uint2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// As with the uint2 driver, an empty Source yields default(uint3) and so a default
			// pair.
			uint3 value = Source.Target?.Value ?? default(uint3);
			uint2 swizzled = new uint2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Uint3ToUint2SwizzleDriverExtensions
{
	/// <summary>
	/// Named DriveFromXYZ after the three-component source; the output still has two components.
	/// </summary>
	public static Uint3ToUint2SwizzleDriver DriveFromXYZ(this IField<uint2> field, IField<uint3> source, int x = 0, int y = 1)
	{
		Uint3ToUint2SwizzleDriver uint3ToUint2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Uint3ToUint2SwizzleDriver>(runOnAttachBehavior: true);
		uint3ToUint2SwizzleDriver.Source.Target = source;
		uint3ToUint2SwizzleDriver.Target.Target = field;
		uint3ToUint2SwizzleDriver.X.Value = x;
		uint3ToUint2SwizzleDriver.Y.Value = y;
		return uint3ToUint2SwizzleDriver;
	}
}
/// <summary>
/// Four-component source with indices 0 to 3: (1, 2, 3, 4) with X=3, Y=3 gives (4, 4), so one
/// component can fill both slots.
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Uint4ToUint2SwizzleDriver : Component
{
	public readonly RelayRef<IField<uint4>> Source;

	public readonly FieldDrive<uint2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			uint4 value = Source.Target?.Value ?? default(uint4);
			uint2 swizzled = new uint2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Uint4ToUint2SwizzleDriverExtensions
{
	/// <summary>
	/// Same wiring order as the other helpers, with the slot taken from the driven field rather
	/// than from source.
	/// </summary>
	public static Uint4ToUint2SwizzleDriver DriveFromXYZW(this IField<uint2> field, IField<uint4> source, int x = 0, int y = 1)
	{
		Uint4ToUint2SwizzleDriver uint4ToUint2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Uint4ToUint2SwizzleDriver>(runOnAttachBehavior: true);
		uint4ToUint2SwizzleDriver.Source.Target = source;
		uint4ToUint2SwizzleDriver.Target.Target = field;
		uint4ToUint2SwizzleDriver.X.Value = x;
		uint4ToUint2SwizzleDriver.Y.Value = y;
		return uint4ToUint2SwizzleDriver;
	}
}
/// <summary>
/// ulong2 variant; source and output share an element type, so components are copied with no
/// conversion.
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Ulong2ToUlong2SwizzleDriver : Component
{
	public readonly RelayRef<IField<ulong2>> Source;

	public readonly FieldDrive<ulong2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			ulong2 value = Source.Target?.Value ?? default(ulong2);
			ulong2 swizzled = new ulong2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Ulong2ToUlong2SwizzleDriverExtensions
{
	/// <summary>
	/// Overloads DriveFromXY by field type, so calling it on an IField&lt;ulong2&gt; selects this
	/// driver instead of the uint2 one.
	/// </summary>
	public static Ulong2ToUlong2SwizzleDriver DriveFromXY(this IField<ulong2> field, IField<ulong2> source, int x = 0, int y = 1)
	{
		Ulong2ToUlong2SwizzleDriver ulong2ToUlong2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Ulong2ToUlong2SwizzleDriver>(runOnAttachBehavior: true);
		ulong2ToUlong2SwizzleDriver.Source.Target = source;
		ulong2ToUlong2SwizzleDriver.Target.Target = field;
		ulong2ToUlong2SwizzleDriver.X.Value = x;
		ulong2ToUlong2SwizzleDriver.Y.Value = y;
		return ulong2ToUlong2SwizzleDriver;
	}
}
/// <summary>
/// ulong3 to ulong2 with indices 0 to 2; with X=1, Y=2 a source of (10, 20, 30) gives (20, 30).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Ulong3ToUlong2SwizzleDriver : Component
{
	public readonly RelayRef<IField<ulong3>> Source;

	public readonly FieldDrive<ulong2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// An empty Source gives default(ulong3), so the driven pair is reset too.
			ulong3 value = Source.Target?.Value ?? default(ulong3);
			ulong2 swizzled = new ulong2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Ulong3ToUlong2SwizzleDriverExtensions
{
	public static Ulong3ToUlong2SwizzleDriver DriveFromXYZ(this IField<ulong2> field, IField<ulong3> source, int x = 0, int y = 1)
	{
		Ulong3ToUlong2SwizzleDriver ulong3ToUlong2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Ulong3ToUlong2SwizzleDriver>(runOnAttachBehavior: true);
		ulong3ToUlong2SwizzleDriver.Source.Target = source;
		ulong3ToUlong2SwizzleDriver.Target.Target = field;
		ulong3ToUlong2SwizzleDriver.X.Value = x;
		ulong3ToUlong2SwizzleDriver.Y.Value = y;
		return ulong3ToUlong2SwizzleDriver;
	}
}
/// <summary>
/// ulong4 to ulong2 with indices 0 to 3; with X=0, Y=3 a source of (10, 20, 30, 40) gives (10, 40).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Ulong4ToUlong2SwizzleDriver : Component
{
	public readonly RelayRef<IField<ulong4>> Source;

	public readonly FieldDrive<ulong2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			ulong4 value = Source.Target?.Value ?? default(ulong4);
			ulong2 swizzled = new ulong2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Ulong4ToUlong2SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches and wires the ulong4 driver; the x and y arguments end up in the component's
	/// synchronized X and Y.
	/// </summary>
	public static Ulong4ToUlong2SwizzleDriver DriveFromXYZW(this IField<ulong2> field, IField<ulong4> source, int x = 0, int y = 1)
	{
		Ulong4ToUlong2SwizzleDriver ulong4ToUlong2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Ulong4ToUlong2SwizzleDriver>(runOnAttachBehavior: true);
		ulong4ToUlong2SwizzleDriver.Source.Target = source;
		ulong4ToUlong2SwizzleDriver.Target.Target = field;
		ulong4ToUlong2SwizzleDriver.X.Value = x;
		ulong4ToUlong2SwizzleDriver.Y.Value = y;
		return ulong4ToUlong2SwizzleDriver;
	}
}
/// <summary>
/// sbyte2 variant; signed values are copied as they are, so a source of (-4, 6) with X=1, Y=0
/// becomes (6, -4).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Sbyte2ToSbyte2SwizzleDriver : Component
{
	public readonly RelayRef<IField<sbyte2>> Source;

	public readonly FieldDrive<sbyte2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			sbyte2 value = Source.Target?.Value ?? default(sbyte2);
			// Both picked components keep their sign because the output type matches the source
			// element type.
			sbyte2 swizzled = new sbyte2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Sbyte2ToSbyte2SwizzleDriverExtensions
{
	public static Sbyte2ToSbyte2SwizzleDriver DriveFromXY(this IField<sbyte2> field, IField<sbyte2> source, int x = 0, int y = 1)
	{
		Sbyte2ToSbyte2SwizzleDriver sbyte2ToSbyte2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Sbyte2ToSbyte2SwizzleDriver>(runOnAttachBehavior: true);
		sbyte2ToSbyte2SwizzleDriver.Source.Target = source;
		sbyte2ToSbyte2SwizzleDriver.Target.Target = field;
		sbyte2ToSbyte2SwizzleDriver.X.Value = x;
		sbyte2ToSbyte2SwizzleDriver.Y.Value = y;
		return sbyte2ToSbyte2SwizzleDriver;
	}
}
/// <summary>
/// sbyte3 to sbyte2 with indices 0 to 2; with X=2, Y=1 a source of (-1, 0, 5) gives (5, 0).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Sbyte3ToSbyte2SwizzleDriver : Component
{
	public readonly RelayRef<IField<sbyte3>> Source;

	public readonly FieldDrive<sbyte2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			sbyte3 value = Source.Target?.Value ?? default(sbyte3);
			sbyte2 swizzled = new sbyte2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Sbyte3ToSbyte2SwizzleDriverExtensions
{
	/// <summary>
	/// Creates the sbyte3 driver on the driven field's slot and returns it for further setup.
	/// </summary>
	public static Sbyte3ToSbyte2SwizzleDriver DriveFromXYZ(this IField<sbyte2> field, IField<sbyte3> source, int x = 0, int y = 1)
	{
		Sbyte3ToSbyte2SwizzleDriver sbyte3ToSbyte2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Sbyte3ToSbyte2SwizzleDriver>(runOnAttachBehavior: true);
		sbyte3ToSbyte2SwizzleDriver.Source.Target = source;
		sbyte3ToSbyte2SwizzleDriver.Target.Target = field;
		sbyte3ToSbyte2SwizzleDriver.X.Value = x;
		sbyte3ToSbyte2SwizzleDriver.Y.Value = y;
		return sbyte3ToSbyte2SwizzleDriver;
	}
}
/// <summary>
/// sbyte4 to sbyte2 with indices 0 to 3; the defaults keep the first two components and ignore the
/// last two.
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Sbyte4ToSbyte2SwizzleDriver : Component
{
	public readonly RelayRef<IField<sbyte4>> Source;

	public readonly FieldDrive<sbyte2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			sbyte4 value = Source.Target?.Value ?? default(sbyte4);
			sbyte2 swizzled = new sbyte2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Sbyte4ToSbyte2SwizzleDriverExtensions
{
	public static Sbyte4ToSbyte2SwizzleDriver DriveFromXYZW(this IField<sbyte2> field, IField<sbyte4> source, int x = 0, int y = 1)
	{
		Sbyte4ToSbyte2SwizzleDriver sbyte4ToSbyte2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Sbyte4ToSbyte2SwizzleDriver>(runOnAttachBehavior: true);
		sbyte4ToSbyte2SwizzleDriver.Source.Target = source;
		sbyte4ToSbyte2SwizzleDriver.Target.Target = field;
		sbyte4ToSbyte2SwizzleDriver.X.Value = x;
		sbyte4ToSbyte2SwizzleDriver.Y.Value = y;
		return sbyte4ToSbyte2SwizzleDriver;
	}
}
/// <summary>
/// short2 variant; with X=0, Y=0 a source of (-300, 12) gives (-300, -300).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Short2ToShort2SwizzleDriver : Component
{
	public readonly RelayRef<IField<short2>> Source;

	public readonly FieldDrive<short2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			short2 value = Source.Target?.Value ?? default(short2);
			short2 swizzled = new short2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Short2ToShort2SwizzleDriverExtensions
{
	/// <summary>
	/// DriveFromXY overload for short2 fields; the source must also be a short2 field.
	/// </summary>
	public static Short2ToShort2SwizzleDriver DriveFromXY(this IField<short2> field, IField<short2> source, int x = 0, int y = 1)
	{
		Short2ToShort2SwizzleDriver short2ToShort2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Short2ToShort2SwizzleDriver>(runOnAttachBehavior: true);
		short2ToShort2SwizzleDriver.Source.Target = source;
		short2ToShort2SwizzleDriver.Target.Target = field;
		short2ToShort2SwizzleDriver.X.Value = x;
		short2ToShort2SwizzleDriver.Y.Value = y;
		return short2ToShort2SwizzleDriver;
	}
}
/// <summary>
/// short3 to short2 with indices 0 to 2; with X=2, Y=0 a source of (1, 2, -3) gives (-3, 1).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Short3ToShort2SwizzleDriver : Component
{
	public readonly RelayRef<IField<short3>> Source;

	public readonly FieldDrive<short2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			short3 value = Source.Target?.Value ?? default(short3);
			short2 swizzled = new short2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Short3ToShort2SwizzleDriverExtensions
{
	/// <summary>
	/// Links source and driven field before storing indices, matching the other helpers.
	/// </summary>
	public static Short3ToShort2SwizzleDriver DriveFromXYZ(this IField<short2> field, IField<short3> source, int x = 0, int y = 1)
	{
		Short3ToShort2SwizzleDriver short3ToShort2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Short3ToShort2SwizzleDriver>(runOnAttachBehavior: true);
		short3ToShort2SwizzleDriver.Source.Target = source;
		short3ToShort2SwizzleDriver.Target.Target = field;
		short3ToShort2SwizzleDriver.X.Value = x;
		short3ToShort2SwizzleDriver.Y.Value = y;
		return short3ToShort2SwizzleDriver;
	}
}
/// <summary>
/// short4 to short2 with indices 0 to 3; with X=1, Y=3 a source of (7, -8, 9, -10) gives (-8, -10).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Short4ToShort2SwizzleDriver : Component
{
	public readonly RelayRef<IField<short4>> Source;

	public readonly FieldDrive<short2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			// An empty Source gives default(short4), so the output becomes the default short2.
			short4 value = Source.Target?.Value ?? default(short4);
			short2 swizzled = new short2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Short4ToShort2SwizzleDriverExtensions
{
	public static Short4ToShort2SwizzleDriver DriveFromXYZW(this IField<short2> field, IField<short4> source, int x = 0, int y = 1)
	{
		Short4ToShort2SwizzleDriver short4ToShort2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Short4ToShort2SwizzleDriver>(runOnAttachBehavior: true);
		short4ToShort2SwizzleDriver.Source.Target = source;
		short4ToShort2SwizzleDriver.Target.Target = field;
		short4ToShort2SwizzleDriver.X.Value = x;
		short4ToShort2SwizzleDriver.Y.Value = y;
		return short4ToShort2SwizzleDriver;
	}
}
/// <summary>
/// int2 variant; with the defaults the output mirrors the source, and swapping the indices mirrors
/// it reversed.
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Int2ToInt2SwizzleDriver : Component
{
	public readonly RelayRef<IField<int2>> Source;

	public readonly FieldDrive<int2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			int2 value = Source.Target?.Value ?? default(int2);
			int2 swizzled = new int2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Int2ToInt2SwizzleDriverExtensions
{
	/// <summary>
	/// DriveFromXY overload for int2 fields, wired the same way as the other two-to-two helpers.
	/// </summary>
	public static Int2ToInt2SwizzleDriver DriveFromXY(this IField<int2> field, IField<int2> source, int x = 0, int y = 1)
	{
		Int2ToInt2SwizzleDriver int2ToInt2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Int2ToInt2SwizzleDriver>(runOnAttachBehavior: true);
		int2ToInt2SwizzleDriver.Source.Target = source;
		int2ToInt2SwizzleDriver.Target.Target = field;
		int2ToInt2SwizzleDriver.X.Value = x;
		int2ToInt2SwizzleDriver.Y.Value = y;
		return int2ToInt2SwizzleDriver;
	}
}
/// <summary>
/// int3 to int2 with indices 0 to 2; with X=1, Y=2 a source of (4, -5, 6) gives (-5, 6).
/// </summary>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Int3ToInt2SwizzleDriver : Component
{
	public readonly RelayRef<IField<int3>> Source;

	public readonly FieldDrive<int2> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	protected override void OnAwake()
	{
		X.Value = 0;
		Y.Value = 1;
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			int3 value = Source.Target?.Value ?? default(int3);
			// Only the two selected components reach the output; the unselected third one has no
			// effect on it.
			int2 swizzled = new int2(value[X], value[Y]);
			Target.Target.Value = swizzled;
		}
	}
}
public static class Int3ToInt2SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches the int3 driver to the driven field's slot, sets source, target and indices, and
	/// returns the component.
	/// </summary>
	public static Int3ToInt2SwizzleDriver DriveFromXYZ(this IField<int2> field, IField<int3> source, int x = 0, int y = 1)
	{
		Int3ToInt2SwizzleDriver int3ToInt2SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Int3ToInt2SwizzleDriver>(runOnAttachBehavior: true);
		int3ToInt2SwizzleDriver.Source.Target = source;
		int3ToInt2SwizzleDriver.Target.Target = field;
		int3ToInt2SwizzleDriver.X.Value = x;
		int3ToInt2SwizzleDriver.Y.Value = y;
		return int3ToInt2SwizzleDriver;
	}
}
