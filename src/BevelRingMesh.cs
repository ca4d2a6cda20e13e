using Elements.Assets;
using Elements.Core;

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
