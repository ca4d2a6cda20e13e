using Elements.Core;

namespace FenrefenEngine;

public static class Ulong4ToUlong3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches a Ulong4ToUlong3SwizzleDriver to the field's nearest parent slot, points it at the
	/// ulong4 source, drives the ulong3 field, stores x, y and z, and returns it.
	/// </summary>
	public static Ulong4ToUlong3SwizzleDriver DriveFromXYZW(this IField<ulong3> field, IField<ulong4> source, int x = 0, int y = 1, int z = 2)
	{
		Ulong4ToUlong3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Ulong4ToUlong3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
