using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base for meshes laid along a wire: a cubic curve from Point0 to Point1 whose control points are
/// Point0 + Tangent0 and Point1 + Tangent1. The derived mesh places one element per step along the
/// curve, turned along it and coloured from Color0 to Color1.
/// </summary>
public abstract class WireMeshBase : ProceduralMesh
{
	/// <summary>Elements placed along the curve, both ends included.</summary>
	private const int STEPS = 24;

	public readonly Sync<float3> Point0;

	public readonly Sync<float3> Point1;

	public readonly Sync<float3> Tangent0;

	public readonly Sync<float3> Tangent1;

	public readonly Sync<colorX> Color0;

	public readonly Sync<colorX> Color1;

	public readonly Sync<float2> UVScale;

	public readonly Sync<float2> UVOffset;

	private float3 _point0;

	private float3 _point1;

	private float3 _tangent0;

	private float3 _tangent1;

	private color _color0;

	private color _color1;

	private float2 _uvScale;

	private float2 _uvOffset;

	protected override void OnAwake()
	{
		base.OnAwake();
		Point1.Value = float3.Forward;
		Color0.Value = colorX.White;
		Color1.Value = colorX.White;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		_point0 = Point0.Value;
		_point1 = Point1.Value;
		_tangent0 = Tangent0.Value;
		_tangent1 = Tangent1.Value;
		_color0 = Color0.Value.ToProfile(Profile.Value);
		_color1 = Color1.Value.ToProfile(Profile.Value);
		_uvScale = UVScale.Value;
		_uvOffset = UVOffset.Value;
	}

	/// <summary>Makes sure the builder holds exactly the given number of elements.</summary>
	protected abstract void PrepareMeshData(ref bool changedGeometry, in float2 uvScale, in float2 uvOffset, int steps, MeshX meshx);

	/// <summary>Places one element; lerp runs from 0 at Point0 to 1 at Point1.</summary>
	protected abstract void UpdateElement(int index, in float3 pos, in floatQ rot, in color color, float lerp);

	protected abstract void FinishUpdate();

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool changedGeometry = false;
		PrepareMeshData(ref changedGeometry, in _uvScale, in _uvOffset, STEPS, meshx);
		float3 c0 = _point0 + _tangent0;
		float3 c1 = _point1 + _tangent1;
		for (int i = 0; i < STEPS; i++)
		{
			float t = i / (float)(STEPS - 1);
			float u = 1f - t;
			float3 pos = _point0 * (u * u * u) + c0 * (3f * u * u * t) + c1 * (3f * u * t * t) + _point1 * (t * t * t);
			float3 direction = (c0 - _point0) * (3f * u * u) + (c1 - c0) * (6f * u * t) + (_point1 - c1) * (3f * t * t);
			if (direction.SqrMagnitude < 1E-12f)
			{
				direction = _point1 - _point0;
			}
			floatQ rot = direction.SqrMagnitude < 1E-12f ? floatQ.Identity : floatQ.LookRotation(direction.Normalized, float3.Backward);
			color c = MathX.Lerp(_color0, _color1, t);
			UpdateElement(i, in pos, in rot, in c, t);
		}
		FinishUpdate();
		uploadHint[MeshUploadHint.Flag.Geometry] = true;
		uploadHint[MeshUploadHint.Flag.Topology] = changedGeometry;
	}
}
