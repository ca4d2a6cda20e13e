using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class TubeBoxMesh : ProceduralMesh
{
	public readonly Sync<float3> Size;

	public readonly Sync<float> TubeRadius;

	[OldName("TubeSides")]
	public readonly Sync<int> SegmentPoints;

	public readonly Sync<float2> UVScale;

	public readonly Sync<float2> UVOffset;

	private TubeBuilder[] segments;

	private int _sides;

	private float2 _uvScale;

	private float2 _uvOffset;

	protected override void OnAwake()
	{
		base.OnAwake();
		Size.Value = float3.One;
		TubeRadius.Value = 0.005f;
		SegmentPoints.Value = 6;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		// Values below 3 are raised to 3, so every tube has at least a triangular cross-section.
		_sides = MathX.Max(3, SegmentPoints.Value);
		_uvScale = UVScale;
		_uvOffset = UVOffset;
	}

	protected override void ClearMeshData()
	{
		// Clearing the builders makes them get recreated on the next update.
		segments = null;
	}

	// Builds one straight tube from a to b with the same radius at both ends. segments must be
	// allocated and index must be in range.
	/// <summary>
	/// The box's twelve edges as tubes (made anew when the tube's point count changes).
	/// </summary>
	protected override void UpdateMeshData(MeshX meshx)
	{
		bool rebuild = segments == null || segments[0].Points != _sides;
		if (rebuild)
		{
			if (segments != null)
			{
				foreach (TubeBuilder builder in segments)
				{
					builder.Remove();
				}
			}
			segments = new TubeBuilder[12];
			for (int i = 0; i < segments.Length; i++)
			{
				segments[i] = new TubeBuilder(meshx, _sides, SegmentedBuilder.Ends.Closed);
				segments[i].AddSegment();
				segments[i].AddSegment();
			}
		}
		foreach (TubeBuilder builder in segments)
		{
			builder.UVScale = _uvScale;
			builder.UVOffset = _uvOffset;
			builder.AutoOrientSegments = true;
		}
		float3 half = Size.Value * 0.5f;
		int index = 0;
		// Along each axis, the four edges at the corners of the other two.
		for (int axis = 0; axis < 3; axis++)
		{
			for (int corner = 0; corner < 4; corner++)
			{
				float3 a = new float3((corner & 1) == 0 ? -1f : 1f, (corner & 2) == 0 ? -1f : 1f, -1f);
				float3 from = axis == 0 ? new float3(-1f, a.x, a.y) : (axis == 1 ? new float3(a.x, -1f, a.y) : new float3(a.x, a.y, -1f));
				float3 to = axis == 0 ? new float3(1f, a.x, a.y) : (axis == 1 ? new float3(a.x, 1f, a.y) : new float3(a.x, a.y, 1f));
				SetSegment(index++, from * half, to * half);
			}
		}
		uploadHint[MeshUploadHint.Flag.Geometry] = rebuild;
	}

	private void SetSegment(int index, in float3 a, in float3 b)
	{
		TubeBuilder tubeBuilder = segments[index];
		tubeBuilder[0].Position = a;
		tubeBuilder[1].Position = b;
		tubeBuilder[0].Radius = TubeRadius.Value;
		tubeBuilder[1].Radius = TubeRadius.Value;
		tubeBuilder.Update();
	}
}
