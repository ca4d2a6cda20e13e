using Elements.Assets;
using Elements.Core;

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
