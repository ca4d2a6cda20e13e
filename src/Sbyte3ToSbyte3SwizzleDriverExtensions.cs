using Elements.Core;

namespace FenrefenEngine;

public static class Sbyte3ToSbyte3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches an Sbyte3ToSbyte3SwizzleDriver to the field's nearest parent slot, wires source and
	/// target, copies the three indices into its synced fields, and returns the new component.
	/// </summary>
	public static Sbyte3ToSbyte3SwizzleDriver DriveFromXYZ(this IField<sbyte3> field, IField<sbyte3> source, int x = 0, int y = 1, int z = 2)
	{
		Sbyte3ToSbyte3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Sbyte3ToSbyte3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
