// Replacement for Elements.Core's Axis3D: one of the three axes of a 3D space.
namespace Elements.Core
{
	public enum Axis3D
	{
		X,
		Y,
		Z
	}
}
