using Elements.Core;

namespace FenrefenEngine;

public static class Ulong3ToUlong3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches a Ulong3ToUlong3SwizzleDriver to the field's nearest parent slot, links source and
	/// target, copies the three indices into its synced fields, and returns the new component.
	/// </summary>
	public static Ulong3ToUlong3SwizzleDriver DriveFromXYZ(this IField<ulong3> field, IField<ulong3> source, int x = 0, int y = 1, int z = 2)
	{
		Ulong3ToUlong3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Ulong3ToUlong3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
