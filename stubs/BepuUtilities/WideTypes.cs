// Stands in for the physics engine's utility library (BepuUtilities): the SIMD bundle types the
// engine's character constraint data is laid out in. Each Vector<float> lane holds one constraint.
using System.Numerics;

namespace BepuUtilities;

public struct Vector2Wide
{
	public Vector<float> X;

	public Vector<float> Y;
}

public struct Vector3Wide
{
	public Vector<float> X;

	public Vector<float> Y;

	public Vector<float> Z;
}

public struct QuaternionWide
{
	public Vector<float> X;

	public Vector<float> Y;

	public Vector<float> Z;

	public Vector<float> W;
}

/// <summary>
/// Lower triangle of a symmetric 2x2 matrix per lane.
/// </summary>
public struct Symmetric2x2Wide
{
	public Vector<float> XX;

	public Vector<float> YX;

	public Vector<float> YY;
}

/// <summary>
/// Lower triangle of a symmetric 3x3 matrix per lane.
/// </summary>
public struct Symmetric3x3Wide
{
	public Vector<float> XX;

	public Vector<float> YX;

	public Vector<float> YY;

	public Vector<float> ZX;

	public Vector<float> ZY;

	public Vector<float> ZZ;
}
