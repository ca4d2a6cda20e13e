/*
 * Builds one quad per point, with optional per-quad size, rotation, color and UV rectangle, and
 * rewrites only the quads whose array entries changed. OnAwake registers the five arrays with
 * invalidRange. PrepareAssetUpdateData takes the changed range and, when there is one, snapshots
 * the arrays into buffers that UpdateMeshData then reads. On the first fill, or when
 * EnsureVertexCount reports true, triangles and every quad are rewritten; otherwise only the
 * changed range is.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class QuadArrayMesh : ProceduralMesh
{
	public readonly SyncArray<float3> Points;
	public readonly SyncArray<float2> Sizes;
	public readonly SyncArray<floatQ> Rotations;
	public readonly SyncArray<color> Colors;
	public readonly Sync<ColorProfile> ColorsProfile;
	public readonly SyncArray<float4> UVs;
	private TriangleSubmesh submesh;
	private Quad quad;
	private BufferUpdateRange updateRange;
	// Collects changed indices across the tracked arrays; InvalidateWhole in ClearMeshData marks
	// everything changed again.
	private RangeModificationTracker invalidRange = new RangeModificationTracker();
	private SyncArrayBuffer<float3> _points;
	private SyncArrayBuffer<float2> _sizes;
	private SyncArrayBuffer<floatQ> _rotations;
	private SyncArrayBuffer<color> _colors;
	private ColorProfile _colorsProfile;
	private SyncArrayBuffer<float4> _uvs;
	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		invalidRange.TrackArray(Points);
		invalidRange.TrackArray(Sizes);
		invalidRange.TrackArray(Rotations);
		invalidRange.TrackArray(Colors);
		invalidRange.TrackArray(UVs);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved before type version 1 gets ColorsProfile set to sRGBAlpha once loading
		// finishes.
		if (control.GetTypeVersion(GetType()) < 1)
		{
			control.OnLoaded(this, delegate
			{
				ColorsProfile.Value = ColorProfile.sRGBAlpha;
			});
		}
	}

	protected override void PrepareAssetUpdateData()
	{
		// The range is bounded by Points.Count; shorter arrays are covered by the GetElement
		// defaults in UpdateMeshData.
		updateRange = invalidRange.GetUpdateRangeAndReset(Points.Count);
		if (updateRange.needsUpdate)
		{
			_points = Points.GetBuffer();
			_sizes = Sizes.GetBuffer();
			_rotations = Rotations.GetBuffer();
			_colors = Colors.GetBuffer();
			_colorsProfile = ColorsProfile.Value;
			_uvs = UVs.GetBuffer();
		}
	}

	protected override void ClearMeshData()
	{
		submesh = null;
		quad = null;
		invalidRange.InvalidateWhole();
	}

	/// <summary>
	/// One quad per entry of Points, centered on it, Sizes big (one without), turned by Rotations
	/// and colored by Colors (in ColorsProfile); UVs give each quad's UV offset (xy) and scale
	/// (zw), the whole texture without. Only the changed range is rewritten.
	/// </summary>
	protected override void UpdateMeshData(MeshX meshx)
	{
		// created marks the first fill, when submesh is taken from meshx, so the triangle indices
		// get written.
		bool created = submesh == null;
		submesh ??= meshx;
		if (!updateRange.needsUpdate)
		{
			return;
		}
		int count = _points.count;
		// Four vertices and two triangles per point: 3 points need 12 vertices and 6 triangles.
		bool rebuild = meshx.EnsureVertexCount(count * 4) || created;
		if (rebuild)
		{
			submesh.SetCount(count * 2);
			for (int i = 0; i < count; i++)
			{
				// Quad i uses vertices 4i to 4i+3, split into (0,1,2) and (0,2,3); for i = 2 that
				// is 8,9,10 and 8,10,11.
				submesh.SetTriangle(i * 2, i * 4, i * 4 + 1, i * 4 + 2);
				submesh.SetTriangle(i * 2 + 1, i * 4, i * 4 + 2, i * 4 + 3);
			}
		}
		meshx.HasColors = true;
		int start = rebuild ? 0 : updateRange.index;
		// The changed range is clamped to the point count.
		int end = rebuild ? count : MathX.Min(count, updateRange.endIndex);
		for (int i = start; i < end; i++)
		{
			float4 uv = _uvs.GetElement(i, new float4(0f, 0f, 1f, 1f));
			Quad.SetQuad(meshx, i * 4, _points[i], _rotations.GetElement(i, floatQ.Identity), float2.Zero, _sizes.GetElement(i, float2.One), new float2(uv.z, uv.w), uv.xy);
			// The color is converted from ColorsProfile into the mesh profile and written to all
			// four vertices of quad i.
			color c = new colorX(_colors.GetElement(i, color.White), _colorsProfile).ToProfile(meshx.Profile).baseColor;
			System.Array.Fill(meshx.RawColors, c, i * 4, 4);
		}
		// Only a rebuild marks geometry as changed.
		uploadHint[MeshUploadHint.Flag.Geometry] = rebuild;
	}
}
