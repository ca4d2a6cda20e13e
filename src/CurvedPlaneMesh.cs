/*
 * Generates a plane bent into a circular arc, built as a grid with Segments columns and two rows
 * whose points are placed by a displacement delegate. Curvature from 0 to 1 maps to an arc of 0 to
 * π radians, centered on π/2 so it is symmetric. TiltAngle moves the top and bottom rows to
 * opposite sides of the arc radius. PrepareAssetUpdateData sanitizes the settings into private
 * copies for UpdateMeshData, which rebuilds the grid only when the segment count or shading
 * changes.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public partial class CurvedPlaneMesh : ProceduralMesh
{
	private const float UV_ANGLE_RATIO = 0.31830987f;

	public enum CurvatureAspectRatioCompensation
	{
		None,
		IncreaseHeight,
		DecreaseWidth
	}

	public readonly Sync<Elements.Core.float2> Size;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Curvature;

	[Range(-90f, 90f, "0.00")]
	public readonly Sync<float> TiltAngle;

	public readonly Sync<CurvatureAspectRatioCompensation> AspectRatioCompensation;

	public readonly Sync<Elements.Core.float2> UVScale;

	public readonly Sync<Elements.Core.float2> UVOffset;

	public readonly Sync<int> Segments;

	public readonly Sync<bool> FlatShading;

	private Elements.Core.float2 _size;

	private float _curvature;

	private float _tiltAngle;

	private Elements.Core.float2 _uvScale;

	private Elements.Core.float2 _uvOffset;

	private int _segments;

	private bool _flatShading;

	private CurvatureAspectRatioCompensation _aspectRatio;

	public Elements.Core.float2 CompensatedSize
	{
		get
		{
			Elements.Core.float2 size = Size;
			return CompensateSize(in size, Curvature, AspectRatioCompensation);
		}
	}

	protected override void PrepareAssetUpdateData()
	{
		_size = Size.Value.FilterInvalid();
		_curvature = MathX.Clamp01(MathX.FilterInvalid(Curvature));
		// Converts degrees to radians.
		_tiltAngle = MathX.FilterInvalid(TiltAngle) * (MathX.PI / 180f);
		_uvScale = UVScale.Value.FilterInvalid();
		_uvOffset = UVOffset.Value.FilterInvalid();
		// At least 3 columns keeps lerpOffset finite and gives the arc a middle point.
		_segments = MathX.Clamp(Segments, 3, 16384);
		_flatShading = FlatShading.Value;
		_aspectRatio = AspectRatioCompensation;
	}

	private Grid grid;

	protected override void ClearMeshData()
	{
		grid = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool added = false;
		if (grid == null || grid.Points.x != _segments || grid.FlatShading != _flatShading)
		{
			grid?.Remove();
			grid = new Grid(meshx, new int2(_segments, 2), _flatShading);
			added = true;
		}
		_size = CompensateSize(in _size, _curvature, _aspectRatio);
		// The arc radius is half the width, so curvature 1 bends the plane into a half cylinder.
		float radius = _size.x * 0.5f;
		float totalAngle = MathX.PI * _curvature;
		// Centers the arc on π/2; e.g. curvature 0.5 gives totalAngle π/2 and startAngle π/4, so
		// columns run from π/4 to 3π/4.
		float startAngle = (MathX.PI - totalAngle) * 0.5f;
		float lerpOffset = 1f / (float)(_segments - 1);
		// Near zero curvature startAngle approaches π/2, where 1/cos would grow without bound, so
		// a straight lerp is used instead.
		bool useLinearMapping = _curvature < 0.01f;
		// Scales -cos(angle) so that it is exactly -1 and +1 at the two edges, keeping the edges
		// at ±localTiltRadius for any curvature.
		float widthAdjust = (useLinearMapping ? 0f : (1f / MathX.Cos(startAngle)));
		float size = _size.y * 0.5f;
		float radiusOffset = size * MathX.Sin(_tiltAngle);
		float tiltRadiusOffset = radiusOffset * _curvature;
		float height = size * MathX.Cos(_tiltAngle);
		// Subtracting this puts both arc ends at depth 0, so only the middle bulges; at curvature
		// 1 the bulge equals the radius.
		float globalOffset = MathX.Sin(startAngle) * radius;
		grid.PointDisplacement = delegate(int2 gridPos)
		{
			float progress = gridPos.x * lerpOffset;
			float angle = startAngle + totalAngle * progress;
			float localRadius = radius;
			float localTiltRadius = radius;
			// Row 0 is the top edge (positive height), and row 1 is the bottom edge.
			if (gridPos.y == 0)
			{
				localRadius -= radiusOffset;
				localTiltRadius -= tiltRadiusOffset;
			}
			else
			{
				localRadius += radiusOffset;
				localTiltRadius += tiltRadiusOffset;
			}
			float x = MathX.Sin(angle) * localRadius - globalOffset;
			float rel;
			if (useLinearMapping)
			{
				rel = progress * localTiltRadius * 2f - localTiltRadius;
			}
			else
			{
				rel = (0f - MathX.Cos(angle)) * widthAdjust * localTiltRadius;
			}
			return new Elements.Core.float3(rel, (gridPos.y == 0) ? height : (0f - height), x);
		};
		grid.Size = Elements.Core.float2.Zero;
		grid.UVScale = _uvScale;
		grid.UVOffset = _uvOffset;
		grid.Update();
		// Topology is flagged only when the grid was recreated this pass.
		uploadHint[Renderite.Shared.MeshUploadHint.Flag.Topology] = added;
	}
}
