/*
 * Enum of three primitive shapes, Quad, Cube and Sphere, numbered 0 to 2.
 */
using Elements.Data;

namespace FenrefenEngine
{
	public enum Primitive
	{
		Quad,
		Cube,
		Sphere
	}
}
