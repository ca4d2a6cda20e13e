/*
 * Attaches a Byte3ToByte3SwizzleDriver to the nearest slot above the field, links source and
 * target, and stores the indices; the defaults 0, 1, 2 copy the source unchanged.
 */
using Elements.Core;

namespace FenrefenEngine;

public static class Byte3ToByte3SwizzleDriverExtensions
{
	public static Byte3ToByte3SwizzleDriver DriveFromXYZ(this IField<byte3> field, IField<byte3> source, int x = 0, int y = 1, int z = 2)
	{
		Byte3ToByte3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Byte3ToByte3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
