/*
 * Builds a camera frustum mesh from synced orientation, clip distances and field-of-view angles.
 * SetFieldOfView fills both angles from a vertical angle and an aspect ratio.
 * PrepareAssetUpdateData copies every synced value into private fields, which UpdateMeshData turns
 * into quads, each with its own four vertices and two triangles.
 */
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class CameraFrustumMesh : ProceduralMesh
{
	public readonly Sync<floatQ> Orientation;

	public readonly Sync<float> Near;

	public readonly Sync<float> Far;

	public readonly Sync<float> HorizontalAngle;

	public readonly Sync<float> VerticalAngle;

	public readonly Sync<bool> DualSided;

	public readonly Sync<bool> NearCap;

	public readonly Sync<bool> FarCap;

	private bool _dualSided;

	private bool _nearCap;

	private bool _farCap;

	private floatQ _orientation;

	private float _near;

	private float _far;

	private float _hFOV;

	private float _vFOV;

	public void SetFieldOfView(float fov, float aspectRatio)
	{
		VerticalAngle.Value = fov;
		HorizontalAngle.Value = MathX.HorizontalFOVFromVerical(fov, aspectRatio);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Orientation.Value = floatQ.Identity;
		Near.Value = 0.01f;
		Far.Value = 1f;
		// Defaults to a 60 degree vertical angle at 16:9, with the horizontal angle derived from
		// it.
		SetFieldOfView(60f, 16f / 9f);
		NearCap.Value = false;
		FarCap.Value = false;
	}

	protected override void ClearMeshData()
	{
	}

	protected override void PrepareAssetUpdateData()
	{
		_orientation = Orientation;
		_dualSided = DualSided;
		_nearCap = NearCap;
		_farCap = FarCap;
		_near = Near;
		_far = Far;
		_hFOV = HorizontalAngle;
		_vFOV = VerticalAngle;
	}

	/// <summary>
	/// The frustum's four sides from Near to Far (the angles are the full fields of view, in
	/// degrees), with its near and far ends when asked, looking along Orientation's forward; each
	/// face has its own vertices and faces outwards, and also inwards when dual sided.
	/// </summary>
	protected override void UpdateMeshData(MeshX meshx)
	{
		// Half-angle tangents give the half width and half height of a cross-section per unit of
		// distance; a 90 degree angle gives tan 45 = 1, so at distance 2 that side reaches 2 from
		// the axis.
		float2 tan = new float2(MathX.Tan(_hFOV * 0.5f * MathX.Deg2Rad), MathX.Tan(_vFOV * 0.5f * MathX.Deg2Rad));
		// Corners 0 to 3 run (-x,-y), (+x,-y), (+x,+y), (-x,+y) around the section at the given
		// distance, then are rotated by the orientation.
		float3 Corner(float distance, int i) => _orientation * new float3((i == 0 || i == 3 ? -tan.x : tan.x) * distance, (i < 2 ? -tan.y : tan.y) * distance, distance);
		System.Collections.Generic.List<float3[]> faces = new System.Collections.Generic.List<float3[]>();
		for (int i = 0; i < 4; i++)
		{
			// Side i joins edge i to i+1 of the near section with the same edge of the far
			// section.
			faces.Add(new[] { Corner(_near, i), Corner(_far, i), Corner(_far, (i + 1) % 4), Corner(_near, (i + 1) % 4) });
		}
		if (_nearCap)
		{
			faces.Add(new[] { Corner(_near, 0), Corner(_near, 1), Corner(_near, 2), Corner(_near, 3) });
		}
		if (_farCap)
		{
			faces.Add(new[] { Corner(_far, 0), Corner(_far, 1), Corner(_far, 2), Corner(_far, 3) });
		}
		// The axis point halfway between near and far serves as the inside reference for deciding
		// which way each face points.
		float3 center = _orientation * new float3(0f, 0f, (_near + _far) * 0.5f);
		int sides = _dualSided ? 2 : 1;
		// Dual sided walks the face list twice; four sides plus both caps, dual sided, give 12
		// quads, 48 vertices and 24 triangles.
		int count = faces.Count * sides;
		bool changed = meshx.EnsureVertexCount(count * 4);
		meshx.HasNormals = true;
		TriangleSubmesh submesh = meshx;
		submesh.SetCount(count * 2);
		for (int f = 0; f < count; f++)
		{
			float3[] face = faces[f % faces.Count];
			float3 normal = MathX.Cross(face[1] - face[0], face[2] - face[0]).Normalized;
			// face[0] + face[2] is twice the midpoint of the quad's diagonal, a point on the face,
			// so this tests whether the normal points away from the middle.
			bool outward = MathX.Dot(normal, face[0] + face[2] - center * 2f) >= 0f;
			// The second side faces the other way.
			if (outward == f >= faces.Count)
			{
				// First-pass faces end up pointing outward and second-pass faces inward.
				normal = -normal;
			}
			int v = f * 4;
			for (int c = 0; c < 4; c++)
			{
				meshx.RawPositions[v + c] = face[c];
				meshx.RawNormals[v + c] = normal;
			}
			// The winding is chosen so each triangle's front agrees with the chosen normal, with
			// two vertices swapped when the normal was flipped.
			if (MathX.Dot(MathX.Cross(face[1] - face[0], face[2] - face[0]), normal) >= 0f)
			{
				submesh.SetTriangle(f * 2, v, v + 1, v + 2);
				submesh.SetTriangle(f * 2 + 1, v, v + 2, v + 3);
			}
			else
			{
				submesh.SetTriangle(f * 2, v, v + 2, v + 1);
				submesh.SetTriangle(f * 2 + 1, v, v + 3, v + 2);
			}
		}
		// Geometry is flagged as changed only when EnsureVertexCount returned true.
		uploadHint[Renderite.Shared.MeshUploadHint.Flag.Geometry] = changed;
	}
}
