/*
 * Builds a wire as a chain of tube segments whose radius blends from Radius0 to Radius1 along its
 * length. PrepareAssetUpdateData snapshots the synced settings. PrepareMeshData then reuses or
 * rebuilds the TubeBuilder and grows it to the requested step count. UpdateElement places each
 * segment, and FinishUpdate commits the builder to the mesh.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class TubeWireMesh : WireMeshBase
{
	public readonly Sync<float> Radius0;

	public readonly Sync<float> Radius1;

	public readonly Sync<SegmentedBuilder.Ends> Ends;

	public readonly Sync<SegmentedBuilder.Shading> Shading;

	public readonly Sync<int> Points;

	private TubeBuilder builder;

	private float _radius0;

	private float _radius1;

	private SegmentedBuilder.Ends _ends;

	private SegmentedBuilder.Shading _shading;

	private int _points;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius0.Value = 0.01f;
		Radius1.Value = 0.01f;
		Points.Value = 8;
	}

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		_radius0 = Radius0.Value;
		_radius1 = Radius1.Value;
		_points = Points.Value;
		_ends = Ends.Value;
		_shading = Shading.Value;
	}

	protected override void ClearMeshData()
	{
		builder = null;
	}

	protected override void PrepareMeshData(ref bool changedGeometry, in float2 uvScale, in float2 uvOffset, int steps, MeshX meshx)
	{
		// Passes both radii through MathX.FilterInvalid before any segment uses them.
		_radius0 = MathX.FilterInvalid(_radius0);
		_radius1 = MathX.FilterInvalid(_radius1);
		// Segments are only ever added below, so having more segments than steps forces a rebuild.
		// A change in point count, end type or shading type also forces one.
		if (builder == null || builder.SegmentCount > steps || builder.Points != _points || builder.EndsType != _ends || builder.ShadingType != _shading)
		{
			if (builder != null)
			{
				// Removes the old builder's output from the mesh before a new builder takes over.
				builder.Remove();
			}
			builder = new TubeBuilder(meshx, _points, _ends, _shading);
			builder.AutoGenerateUV = true;
			builder.SwapUV = true;
			changedGeometry = true;
		}
		builder.UVScale = uvScale;
		builder.UVOffset = uvOffset;
		// Adding segments changes the geometry even when the existing builder is kept.
		if (builder.SegmentCount < steps)
		{
			changedGeometry = true;
		}
		while (builder.SegmentCount < steps)
		{
			builder.AddSegment();
		}
	}

	protected override void UpdateElement(int index, in float3 pos, in floatQ rot, in color color, float lerp)
	{
		TubeSegment tubeSegment = builder[index];
		tubeSegment.Position = pos;
		tubeSegment.Rotation = rot;
		// Because the blend is unclamped, a lerp outside 0 to 1 extrapolates. With radii 0.01 and
		// 0.03, a lerp of 0.5 gives 0.02.
		tubeSegment.Radius = MathX.LerpUnclamped(_radius0, _radius1, lerp);
		tubeSegment.Color = color;
	}

	protected override void FinishUpdate()
	{
		builder.Update();
	}
}
