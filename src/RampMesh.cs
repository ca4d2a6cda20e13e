/*
 * Generates a fixed 18-vertex, 8-triangle wedge from three sizes and a UV scale.
 * PrepareAssetUpdateData copies the synced values, turning invalid or negative sizes into zero.
 * UpdateMeshData rewrites positions, normals and UVs on every update, while triangle indices are
 * written once and kept until ClearMeshData resets _geometrySetup.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class RampMesh : ProceduralMesh
{
	// 3 quads of 4 plus 2 sides of 3 give 18 vertices; 3 × 2 + 2 gives 8 triangles.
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
		// FilterInvalid falls back to 0 for an invalid value and Max clamps negatives, so a Length
		// of -1 becomes 0.
		_length = MathX.Max(0f, MathX.FilterInvalid(Length, 0f));
		_height = MathX.Max(0f, MathX.FilterInvalid(Height, 0f));
		_width = MathX.Max(0f, MathX.FilterInvalid(Width, 0f));
		_uvScale = UVScale.Value;
	}

	protected override void ClearMeshData()
	{
		_geometrySetup = false;
	}

	/// <summary>
	/// A wedge Width wide (X) and Length long (Z) rising from nothing at its front (-Z) to Height
	/// at its back: bottom, slope and back quads and the two side triangles, each with its own
	/// vertices so its edges stay sharp.
	/// </summary>
	protected override void UpdateMeshData(MeshX meshx)
	{
		// Centered on the origin in X and Z with the bottom at y = 0; the defaults give x = 0.25,
		// z = 1, h = 1.
		float x = _width * 0.5f, z = _length * 0.5f, h = _height;
		float3[] corners =
		{
			// Bottom, slope and back quads.
			new float3(-x, 0f, -z), new float3(x, 0f, -z), new float3(x, 0f, z), new float3(-x, 0f, z),
			new float3(-x, 0f, -z), new float3(x, 0f, -z), new float3(x, h, z), new float3(-x, h, z),
			new float3(-x, 0f, z), new float3(x, 0f, z), new float3(x, h, z), new float3(-x, h, z),
			// Left and right sides.
			new float3(-x, 0f, -z), new float3(-x, 0f, z), new float3(-x, h, z),
			new float3(x, 0f, -z), new float3(x, 0f, z), new float3(x, h, z)
		};
		// The slope normal is (0, Length, -Height) normalized, perpendicular to the slope rising
		// Height over Length along +Z: with 2 and 1 it is (0, 0.894, -0.447).
		float3[] normals = { float3.Down, new float3(0f, _length, 0f - _height).Normalized, float3.Forward, float3.Left, float3.Right };
		float2[] uvs = { float2.Zero, new float2(1f, 0f), float2.One, new float2(0f, 1f) };
		meshx.SetVertexCount(VERTEX_COUNT);
		meshx.HasNormals = true;
		for (int i = 0; i < VERTEX_COUNT; i++)
		{
			// Quads take 4 vertices each and sides 3 each: i = 13 gives 3 + 1/3 = 3 (left), and i
			// = 15 gives 3 + 3/3 = 4 (right).
			int face = i < QUAD_COUNT * 4 ? i / 4 : QUAD_COUNT + (i - QUAD_COUNT * 4) / 3;
			meshx.RawPositions[i] = corners[i];
			meshx.RawNormals[i] = normals[face];
			// Quad vertices take the four corner UVs in order and side vertices the first three,
			// all multiplied by UVScale.
			meshx.GetRawUVs(0)[i] = (i < QUAD_COUNT * 4 ? uvs[i % 4] : uvs[(i - QUAD_COUNT * 4) % 3]) * _uvScale;
		}
		// Indices depend only on the vertex layout, so they are written just on the first fill
		// after a clear, which is also when Geometry is flagged.
		bool setup = !_geometrySetup;
		if (setup)
		{
			TriangleSubmesh submesh = meshx;
			submesh.SetCount(TRIANGLE_COUNT);
			for (int q = 0; q < QUAD_COUNT; q++)
			{
				SetFacing(meshx, submesh, q * 2, q * 4, q * 4 + 1, q * 4 + 2);
				SetFacing(meshx, submesh, q * 2 + 1, q * 4, q * 4 + 2, q * 4 + 3);
			}
			for (int side = 0; side < SIDE_COUNT; side++)
			{
				int v = QUAD_COUNT * 4 + side * 3;
				SetFacing(meshx, submesh, QUAD_COUNT * 2 + side, v, v + 1, v + 2);
			}
			_geometrySetup = true;
		}
		uploadHint[MeshUploadHint.Flag.Geometry] = setup;
	}

	// The triangle, turned so its front faces the way its first vertex's normal points.
	private static void SetFacing(MeshX meshx, TriangleSubmesh submesh, int index, int a, int b, int c)
	{
		// For the bottom quad's first triangle the cross product is (0, -4xz, 0), which agrees
		// with Down, so its order is kept; an opposing product swaps b and c.
		float3 face = MathX.Cross(meshx.RawPositions[b] - meshx.RawPositions[a], meshx.RawPositions[c] - meshx.RawPositions[a]);
		if (MathX.Dot(face, meshx.RawNormals[a]) < 0f)
		{
			submesh.SetTriangle(index, a, c, b);
		}
		else
		{
			submesh.SetTriangle(index, a, b, c);
		}
	}
}
