/*
 * Builds an arc's mesh and hit test from cached fields (_arc, _offset, the radius ratios, the
 * colors and the outline thickness). Radii scale with half the rect's shorter side, and angles are
 * in radians, starting at _offset and increasing by up to _arc. ComputeGraphic emits up to three
 * rings on one submesh, and AddRing builds each ring as a strip of quads.
 */
using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The mesh half of OutlinedArc: a ring segment around the rect's centre from the offset angle
/// over the arc, filled, with outline bands along its inner and outer edges.
/// </summary>
public partial class OutlinedArc
{
	/// <summary>
	/// A full turn gets 64 segments; shorter arcs get a share of that, rounded up.
	/// </summary>
	private const int SEGMENTS_PER_TURN = 64;

	public override bool IsPointInside(in float2 point)
	{
		// Hit testing uses the committed rect, while the mesh uses the compute rect.
		Rect rect = RectTransform.LocalCommitedRect;
		float radius = MathX.Min(rect.width, rect.height) * 0.5f;
		float2 delta = point - rect.Center;
		float distance = MathX.Sqrt(delta.x * delta.x + delta.y * delta.y);
		if (distance < radius * _innerRadiusRatio || distance > radius * _outerRadiusRatio)
		{
			return false;
		}
		float turn = (float)Math.PI * 2f;
		float angle = MathX.Atan2(delta.y, delta.x) - _offset;
		// Wraps the angle into [0, 2π). For example, with _offset 0 a point at -π/4 gets 7π/4,
		// which lies outside an arc of π/2.
		angle -= MathX.Floor(angle / turn) * turn;
		// Arcs of a full turn or more accept any angle within the ring.
		return _arc >= turn || angle <= _arc;
	}

	public override void ComputeGraphic(GraphicsChunk.RenderData renderData)
	{
		Rect rect = RectTransform.LocalComputeRect;
		float radius = MathX.Min(rect.width, rect.height) * 0.5f;
		float inner = radius * _innerRadiusRatio;
		float outer = radius * _outerRadiusRatio;
		if (_arc <= 0f || outer <= inner)
		{
			return;
		}
		TriangleSubmesh submesh = renderData.GetSubmesh(_material, null, _materialMapper);
		float2 center = rect.Center;
		// The outline is capped at half the band so the two outline rings never overlap. For
		// example, inner 10, outer 14 and thickness 5 give an outline of 2, leaving a fill band of
		// zero width at 12.
		float outline = MathX.Min(_outlineThickness, (outer - inner) * 0.5f);
		if (outline > 0f)
		{
			AddRing(submesh, in center, inner, inner + outline, in _outlineColor);
			AddRing(submesh, in center, outer - outline, outer, in _outlineColor);
		}
		// A negative thickness skips the outline rings, and the fill then covers the whole band.
		AddRing(submesh, in center, inner + MathX.Max(outline, 0f), outer - MathX.Max(outline, 0f), in _fillColor);
	}

	private void AddRing(TriangleSubmesh submesh, in float2 center, float inner, float outer, in colorX color)
	{
		MeshX mesh = submesh.Mesh;
		// For example, an arc of π gives 32 segments and so 33 inner and outer pairs; at least one
		// segment is always made.
		int segments = MathX.Max(1, (int)MathX.Ceil(_arc / ((float)Math.PI * 2f) * SEGMENTS_PER_TURN));
		color c = color.ToProfile(mesh.Profile).baseColor;
		// Indices are offset from here because earlier rings have already added vertices to the
		// same mesh.
		int start = mesh.VertexCount;
		for (int i = 0; i <= segments; i++)
		{
			float angle = _offset + _arc * i / segments;
			float2 direction = new float2(MathX.Cos(angle), MathX.Sin(angle));
			float u = (float)i / segments;
			// Vertices alternate inner and outer at each step; U runs along the arc, and V is 0 on
			// the inside and 1 on the outside.
			Vertex innerVertex = mesh.AddVertex(new float3(center + direction * inner, 0f));
			innerVertex.UV0 = new float2(u, 0f);
			innerVertex.Color = c;
			Vertex outerVertex = mesh.AddVertex(new float3(center + direction * outer, 0f));
			outerVertex.UV0 = new float2(u, 1f);
			outerVertex.Color = c;
		}
		for (int i = 0; i < segments; i++)
		{
			int v = start + i * 2;
			// With the alternating order, v and v+1 belong to step i and v+2 and v+3 to step i+1,
			// so this order walks the quad's corners around its edge.
			submesh.AddQuadAsTriangles(v, v + 1, v + 3, v + 2);
		}
	}
}
