/*
 * Driver components that build a color32 from a byte vector and write it into a driven color32
 * field. On each change they read the source, or the default vector when no source is set, pick
 * one source byte for each output channel using the X, Y, Z and W indices, and store the result.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Fetches and remaps values of one vector type into generic fields of another vector data type.
/// </summary>
/// Content:
/// <list type="bullet">
/// <item><description><see cref="Byte2ToColor32SwizzleDriver"/></description></item>
/// <item><description><see cref="Byte3ToColor32SwizzleDriver"/></description></item>
/// <item><description><see cref="Byte4ToColor32SwizzleDriver"/></description></item>
/// </list>
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Byte2ToColor32SwizzleDriver : Component
{
	public readonly RelayRef<IField<byte2>> Source;

	public readonly FieldDrive<color32> Target;

	// X, Y, Z and W are source component indices for the first through fourth color channels. For
	// example, X = 1 and Y = 0 swap the first two bytes.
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
		// Without a valid drive link there is no field to write, so the source is never read.
		if (!Target.IsLinkValid)
		{
			return;
		}
		// A missing source produces the default vector instead of leaving the target unchanged.
		byte2 bytes = Source.Target?.Value ?? default(byte2);
		color32 value = new color32(bytes[X.Value], bytes[Y.Value], bytes[Z.Value], bytes[W.Value]);
		Target.Target.Value = value;
	}
}
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Byte3ToColor32SwizzleDriver : Component
{
	public readonly RelayRef<IField<byte3>> Source;

	public readonly FieldDrive<color32> Target;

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
		if (!Target.IsLinkValid)
		{
			return;
		}
		byte3 bytes = Source.Target?.Value ?? default(byte3);
		color32 value = new color32(bytes[X.Value], bytes[Y.Value], bytes[Z.Value], bytes[W.Value]);
		Target.Target.Value = value;
	}
}
[Category(new string[] { "Relations/Swizzle Drivers" })]
public class Byte4ToColor32SwizzleDriver : Component
{
	public readonly RelayRef<IField<byte4>> Source;

	public readonly FieldDrive<color32> Target;

	public readonly Sync<int> X;

	public readonly Sync<int> Y;

	public readonly Sync<int> Z;

	public readonly Sync<int> W;

	protected override void OnAwake()
	{
		// All four indices default to identity order, so a byte4 source is copied channel for
		// channel.
		X.Value = 0;
		Y.Value = 1;
		Z.Value = 2;
		W.Value = 3;
	}

	protected override void OnChanges()
	{
		if (!Target.IsLinkValid)
		{
			return;
		}
		byte4 bytes = Source.Target?.Value ?? default(byte4);
		color32 value = new color32(bytes[X.Value], bytes[Y.Value], bytes[Z.Value], bytes[W.Value]);
		Target.Target.Value = value;
	}
}
