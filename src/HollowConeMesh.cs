/*
 * Builds a hollow cone, a conical tube whose outer and inner radii can differ at the base and the
 * top. Synced values are snapshotted in PrepareAssetUpdateData and then applied to a kept
 * ConicalTube, which is rebuilt only when the segment count changes.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class HollowConeMesh : ProceduralMesh
{
	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> Height;

	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> OuterRadiusBase;

	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> InnerRadiusBase;

	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> OuterRadiusTop;

	[Range(0f, 2f, "0.00")]
	public readonly Sync<float> InnerRadiusTop;

	[Range(3f, 128f, "0.00")]
	public readonly Sync<int> Segments;

	public readonly Sync<float2> UVScale;

	private ConicalTube tube;

	private int _segments;

	private float _height;

	private float _outerRadiusBase;

	private float _innerRadiusBase;

	private float _outerRadiusTop;

	private float _innerRadiusTop;

	private float2 _uvScale;

	protected override void OnAwake()
	{
		base.OnAwake();
		// The defaults give a wall 0.1 thick at the base (0.5 - 0.4) and 0.15 thick at the top
		// (0.25 - 0.1).
		Height.Value = 1f;
		OuterRadiusBase.Value = 0.5f;
		InnerRadiusBase.Value = 0.4f;
		OuterRadiusTop.Value = 0.25f;
		InnerRadiusTop.Value = 0.1f;
		Segments.Value = 16;
	}

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		// A segment count below 3 is raised to 3.
		_segments = MathX.Max(3, Segments.Value);
		_height = Height;
		_outerRadiusBase = OuterRadiusBase;
		_innerRadiusBase = InnerRadiusBase;
		_outerRadiusTop = OuterRadiusTop;
		_innerRadiusTop = InnerRadiusTop;
		_uvScale = (float2)UVScale;
	}

	protected override void ClearMeshData()
	{
		tube = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool geometryChanged = false;
		if (tube == null || tube.Segments != _segments)
		{
			((MeshXShape)tube)?.Remove();
			tube = new ConicalTube((TriangleSubmesh)meshx, _segments);
			// A geometry upload is flagged only on this path; other updates reuse the existing
			// tube.
			geometryChanged = true;
		}
		tube.Height = _height;
		tube.LowerOuterRadius = _outerRadiusBase;
		// Each inner radius is capped at its outer radius: an outer 0.25 with an inner 0.3 gives
		// an inner 0.25.
		tube.LowerInnerRadius = MathX.Min(_outerRadiusBase, _innerRadiusBase);
		tube.UpperOuterRadius = _outerRadiusTop;
		tube.UpperInnerRadius = MathX.Min(_outerRadiusTop, _innerRadiusTop);
		tube.UVScale = _uvScale;
		((MeshXShape)tube).Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = geometryChanged;
	}
}
