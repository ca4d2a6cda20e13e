/*
 * Attaches a swizzle driver that copies bytes from a byte2, byte3 or byte4 field into a color32
 * field, with one extension class per source width. Each method attaches a new driver to the slot
 * nearest the target field, links the source and the target, stores the four channel indices, and
 * returns the driver so the caller can adjust or destroy it.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Extension methods for vector byte converters.
/// </summary>
/// Content:
/// <list type="bullet">
/// <item><description><see cref="Byte2ToColor32SwizzleDriverExtensions"/></description></item>
/// <item><description><see cref="Byte3ToColor32SwizzleDriverExtensions"/></description></item>
/// <item><description><see cref="Byte4ToColor32SwizzleDriverExtensions"/></description></item>
/// </list>
public static class Byte2ToColor32SwizzleDriverExtensions
{
	/// <summary>
	/// Each index chooses which source component feeds one color channel; for example, x = 1 puts
	/// the source's second byte into the first channel. These defaults match the ones the driver
	/// sets in its OnAwake.
	/// </summary>
	public static Byte2ToColor32SwizzleDriver DriveFromXY(this IField<color32> field, IField<byte2> source, int x = 0, int y = 1, int z = -1, int w = -1)
	{
		Byte2ToColor32SwizzleDriver byte2ToColor32SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Byte2ToColor32SwizzleDriver>();
		byte2ToColor32SwizzleDriver.Source.Target = source;
		byte2ToColor32SwizzleDriver.Target.Target = field;
		byte2ToColor32SwizzleDriver.X.Value = x;
		byte2ToColor32SwizzleDriver.Y.Value = y;
		byte2ToColor32SwizzleDriver.Z.Value = z;
		byte2ToColor32SwizzleDriver.W.Value = w;
		return byte2ToColor32SwizzleDriver;
	}
}
public static class Byte3ToColor32SwizzleDriverExtensions
{
	public static Byte3ToColor32SwizzleDriver DriveFromXYZ(this IField<color32> field, IField<byte3> source, int x = 0, int y = 1, int z = 2, int w = -1)
	{
		Byte3ToColor32SwizzleDriver byte3ToColor32SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Byte3ToColor32SwizzleDriver>();
		byte3ToColor32SwizzleDriver.Source.Target = source;
		byte3ToColor32SwizzleDriver.Target.Target = field;
		byte3ToColor32SwizzleDriver.X.Value = x;
		byte3ToColor32SwizzleDriver.Y.Value = y;
		byte3ToColor32SwizzleDriver.Z.Value = z;
		byte3ToColor32SwizzleDriver.W.Value = w;
		return byte3ToColor32SwizzleDriver;
	}
}
public static class Byte4ToColor32SwizzleDriverExtensions
{
	public static Byte4ToColor32SwizzleDriver DriveFromXYZW(this IField<color32> field, IField<byte4> source, int x = 0, int y = 1, int z = 2, int w = 3)
	{
		// As in the other two methods, the component is attached to the slot that holds the target
		// field, not to the source's slot.
		Byte4ToColor32SwizzleDriver byte4ToColor32SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Byte4ToColor32SwizzleDriver>();
		byte4ToColor32SwizzleDriver.Source.Target = source;
		byte4ToColor32SwizzleDriver.Target.Target = field;
		byte4ToColor32SwizzleDriver.X.Value = x;
		byte4ToColor32SwizzleDriver.Y.Value = y;
		byte4ToColor32SwizzleDriver.Z.Value = z;
		byte4ToColor32SwizzleDriver.W.Value = w;
		return byte4ToColor32SwizzleDriver;
	}
}
