using Elements.Core;

namespace FenrefenEngine;

public static class Ushort4ToUshort3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches a Ushort4ToUshort3SwizzleDriver to the field's nearest parent slot, points it at
	/// the ushort4 source, drives the ushort3 field, stores x, y and z, and returns it.
	/// </summary>
	public static Ushort4ToUshort3SwizzleDriver DriveFromXYZW(this IField<ushort3> field, IField<ushort4> source, int x = 0, int y = 1, int z = 2)
	{
		Ushort4ToUshort3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Ushort4ToUshort3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
