using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.BevelSoliRingMesh", null)]
[Category(new string[] { "Assets/Procedural Meshes/Legacy UI" })]
public class BevelRingMesh : ProceduralMesh
{
	public readonly Sync<float> Arc;

	public readonly Sync<float> ArcOffset;

	public readonly Sync<float> Radius;

	public readonly Sync<float> Width;

	public readonly Sync<float> Thickness;

	public readonly Sync<float> Tilt;

	public readonly Sync<int> Segments;

	private ProfileSegmentedBuilder builder;

	private int _segments;

	private float _radius;

	private float _width;

	private float _thickness;

	private float _arc;

	private float _arcOffset;

	private float _tilt;

	// Raised to 1 when Radius changed meaning; data saved at version 0 is converted in OnLoading.
	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Arc.Value = 360f;
		Radius.Value = 0.5f;
		Width.Value = 0.1f;
		Thickness.Value = 0.01f;
		Segments.Value = 32;
	}

	protected override void PrepareAssetUpdateData()
	{
		// A ring needs at least three segments, so smaller values are raised to 3.
		_segments = MathX.Max(3, Segments.Value);
		_radius = Radius.Value;
		_width = Width.Value;
		_thickness = Thickness.Value;
		_arc = Arc.Value;
		_arcOffset = ArcOffset.Value;
		_tilt = Tilt.Value;
	}

	protected override void ClearMeshData()
	{
		builder = null;
	}

	/// <summary>
	/// Sweeps the cross-section (Width across, Thickness deep, its front edges beveled at 45
	/// degrees like the bevel panels) around an arc of Radius in the XY plane, facing -Z, from
	/// ArcOffset degrees on for Arc degrees. Tilt turns the cross-section about the arc (degrees).
	/// A partial arc gets closed ends.
	/// </summary>
	protected override void UpdateMeshData(MeshX meshx)
	{
		SegmentedBuilder.Ends ends = _arc >= 360f ? SegmentedBuilder.Ends.Open : SegmentedBuilder.Ends.Closed;
		bool rebuild = builder == null || builder.SegmentCount != _segments + 1 || builder.EndsType != ends;
		if (rebuild)
		{
			builder?.Remove();
			float x = _width * 0.5f, y = _thickness * 0.5f, bevel = MathX.Min(y, x);
			builder = new ProfileSegmentedBuilder(meshx, new float2[]
			{
				new float2(-x, -y),
				new float2(x, -y),
				new float2(x, y - bevel),
				new float2(x - bevel, y),
				new float2(-x + bevel, y),
				new float2(-x, y - bevel)
			}, ends);
			for (int i = 0; i <= _segments; i++)
			{
				builder.AddSegment();
			}
		}
		floatQ tilt = floatQ.AxisAngle(float3.Forward, _tilt);
		for (int i = 0; i <= _segments; i++)
		{
			float angle = (_arcOffset + _arc * i / _segments) * MathX.Deg2Rad;
			float3 radial = new float3(MathX.Cos(angle), MathX.Sin(angle), 0f);
			ProfileSegment segment = builder[i];
			segment.Position = radial * _radius;
			// The cross-section's X points away from the center and its Y towards -Z.
			segment.Rotation = floatQ.LookRotation(new float3(0f - radial.y, radial.x, 0f), float3.Backward) * tilt;
		}
		builder.Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = rebuild;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Version-0 data stored a radius twice the current meaning, so it is halved once on load;
		// this runs through RunSynchronously rather than directly inside loading.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			RunSynchronously(delegate
			{
				Radius.Value *= 0.5f;
			});
		}
	}
}
