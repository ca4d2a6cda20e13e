using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class RampMesh : ProceduralMesh
{
	// Three quads of two triangles plus two side triangles gives 8 triangles. Vertices are 3 × 4 +
	// 2 × 3 = 18.
	private const int QUAD_COUNT = 3;
	private const int SIDE_COUNT = 2;
	private const int TRIANGLE_COUNT = 8;
	private const int VERTEX_COUNT = 18;
	[Range(0.01f, 2f, "0.00")]
	public readonly Sync<float> Length;
	[Range(0.01f, 2f, "0.00")]
	public readonly Sync<float> Height;
	[Range(0.01f, 2f, "0.00")]
	public readonly Sync<float> Width;
	public readonly Sync<float2> UVScale;
	private float _length;
	private float _height;
	private float _width;
	private float2 _uvScale;
	private bool _geometrySetup;

	protected override void OnAwake()
	{
		base.OnAwake();
		Length.Value = 2f;
		Height.Value = 1f;
		Width.Value = 0.5f;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		// Invalid values become 0 and negatives clamp to 0, so a Length of -1 yields 0.
		_length = MathX.Max(0f, MathX.FilterInvalid(Length, 0f));
		_height = MathX.Max(0f, MathX.FilterInvalid(Height, 0f));
		_width = MathX.Max(0f, MathX.FilterInvalid(Width, 0f));
		_uvScale = UVScale.Value;
	}

	protected override void ClearMeshData()
	{
		// Forces the geometry to be set up again on the next update.
		_geometrySetup = false;
	}
}
