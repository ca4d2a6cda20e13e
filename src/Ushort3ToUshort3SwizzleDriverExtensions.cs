using Elements.Core;

namespace FenrefenEngine;

public static class Ushort3ToUshort3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches a Ushort3ToUshort3SwizzleDriver to the field's nearest parent slot, wires source
	/// and target, and stores the indices; the defaults 0, 1, 2 copy the source unchanged.
	/// </summary>
	public static Ushort3ToUshort3SwizzleDriver DriveFromXYZ(this IField<ushort3> field, IField<ushort3> source, int x = 0, int y = 1, int z = 2)
	{
		Ushort3ToUshort3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Ushort3ToUshort3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
