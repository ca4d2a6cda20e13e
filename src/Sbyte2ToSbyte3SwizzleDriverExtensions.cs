using Elements.Core;

namespace FenrefenEngine;

public static class Sbyte2ToSbyte3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches an Sbyte2ToSbyte3SwizzleDriver to the field's nearest parent slot, sets the source
	/// and the driven target, stores the indices with z defaulting to -1, and returns it.
	/// </summary>
	public static Sbyte2ToSbyte3SwizzleDriver DriveFromXY(this IField<sbyte3> field, IField<sbyte2> source, int x = 0, int y = 1, int z = -1)
	{
		Sbyte2ToSbyte3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Sbyte2ToSbyte3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
