using Elements.Core;

namespace FenrefenEngine;

public static class Ushort2ToUshort3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches a Ushort2ToUshort3SwizzleDriver to the field's nearest parent slot, links the
	/// ushort2 source and ushort3 target, stores x, y, z with z defaulting to -1, and returns it.
	/// </summary>
	public static Ushort2ToUshort3SwizzleDriver DriveFromXY(this IField<ushort3> field, IField<ushort2> source, int x = 0, int y = 1, int z = -1)
	{
		Ushort2ToUshort3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Ushort2ToUshort3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
