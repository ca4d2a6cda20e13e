// Stand-in for Assimp's Light: a light source, tied to the node of the same name.
namespace Assimp;

public enum LightSourceType
{
	Undefined,
	Directional,
	Point,
	Spot
}

public class Light
{
	public string Name { get; set; }

	public LightSourceType LightType { get; set; }

	public Vector3D Position { get; set; }

	public Vector3D Direction { get; set; }

	public Color3D ColorDiffuse { get; set; }

	public Color3D ColorSpecular { get; set; }

	public float AttenuationConstant { get; set; }

	public float AttenuationLinear { get; set; }

	public float AttenuationQuadratic { get; set; }

	/// <summary>
	/// Cone angles in radians.
	/// </summary>
	public float AngleInnerCone { get; set; }

	public float AngleOuterCone { get; set; }
}
