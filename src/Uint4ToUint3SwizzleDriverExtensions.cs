using Elements.Core;

namespace FenrefenEngine;

public static class Uint4ToUint3SwizzleDriverExtensions
{
	/// <summary>
	/// Attaches a Uint4ToUint3SwizzleDriver to the field's nearest parent slot, points it at the
	/// uint4 source, drives the uint3 field, stores x, y and z, and returns it.
	/// </summary>
	public static Uint4ToUint3SwizzleDriver DriveFromXYZW(this IField<uint3> field, IField<uint4> source, int x = 0, int y = 1, int z = 2)
	{
		Uint4ToUint3SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Uint4ToUint3SwizzleDriver>();
		component.Source.Target = source;
		component.Target.Target = field;
		component.X.Value = x;
		component.Y.Value = y;
		component.Z.Value = z;
		return component;
	}
}
