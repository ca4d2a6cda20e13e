/*
 * Attaches a Byte4ToByte3SwizzleDriver to the field's nearest parent slot, points it at the byte4
 * source, drives the byte3 field and stores x, y and z before returning it.
 */
using Elements.Core;

namespace FenrefenEngine;

public static class Byte4ToByte3SwizzleDriverExtensions
{
	public static Byte4ToByte3SwizzleDriver DriveFromXYZW(this IField<byte3> field, IField<byte4> source, int x = 0, int y = 1, int z = 2)
	{
		Byte4ToByte3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Byte4ToByte3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
