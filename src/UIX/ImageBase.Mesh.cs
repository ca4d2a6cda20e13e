using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The mesh half of ImageBase: one quad over the fill rect, or nine for a sprite with borders.
/// </summary>
public abstract partial class ImageBase
{
	public override void ComputeGraphic(GraphicsChunk.RenderData renderData)
	{
		Rect rect = RectTransform.LocalComputeRect;
		rect = new Rect(rect.position + rect.size * _fillRect.position, rect.size * _fillRect.size);
		Rect uv = _sprite?.Texture != null ? _sprite.Rect : _fullUVrect;
		if (_preserveAspect && _texture != null && _texture.Size.x > 0 && _texture.Size.y > 0)
		{
			rect = FitAspect(rect, (float)_texture.Size.x * uv.width / ((float)_texture.Size.y * uv.height));
		}
		if (_flipHorizontally)
		{
			uv = new Rect(uv.x + uv.width, uv.y, 0f - uv.width, uv.height);
		}
		if (_flipVertically)
		{
			uv = new Rect(uv.x, uv.y + uv.height, uv.width, 0f - uv.height);
		}
		TriangleSubmesh submesh = renderData.GetSubmesh(_material, _sprite?.Texture, MaterialMapper);
		MeshX mesh = submesh.Mesh;
		PrepareMesh(mesh);
		int start = mesh.VertexCount;
		float4 borders = _sprite?.Borders ?? float4.Zero;
		if (borders == float4.Zero || _texture == null)
		{
			AddQuad(submesh, in rect, in uv, ColorBottomLeft, ColorTopLeft, ColorTopRight, ColorBottomRight);
		}
		else
		{
			AddNineSlice(submesh, in rect, in uv, in borders);
		}
		for (int i = start; i < mesh.VertexCount; i++)
		{
			UpdateVertex(mesh, i);
		}
	}

	/// <summary>
	/// The largest rect of the given width to height ratio centred in the rect.
	/// </summary>
	private static Rect FitAspect(in Rect rect, float aspect)
	{
		if (rect.height <= 0f || !MathX.IsValid(aspect) || aspect <= 0f)
		{
			return rect;
		}
		if (rect.width / rect.height > aspect)
		{
			float width = rect.height * aspect;
			return new Rect(rect.x + (rect.width - width) * 0.5f, rect.y, width, rect.height);
		}
		float height = rect.width / aspect;
		return new Rect(rect.x, rect.y + (rect.height - height) * 0.5f, rect.width, height);
	}

	/// <summary>
	/// Borders are left, bottom, right and top fractions of the sprite. With TextureSize they keep
	/// their size in texture pixels times the sprite scale; with FixedSize they are FixedSize units
	/// per unit of border.
	/// </summary>
	private void AddNineSlice(TriangleSubmesh submesh, in Rect rect, in Rect uv, in float4 borders)
	{
		float2 pixelSize = new float2(_texture.Size.x * MathX.Abs(uv.width), _texture.Size.y * MathX.Abs(uv.height));
		float4 size = _9sliceSizing == FenrefenEngine.UIX.NineSliceSizing.TextureSize ? new float4(borders.x * pixelSize.x, borders.y * pixelSize.y, borders.z * pixelSize.x, borders.w * pixelSize.y) * _sprite.Scale : borders * _sprite.FixedSize;
		// Borders larger than the rect shrink in proportion, so opposite borders meet at most.
		float shrinkX = MathX.Min(1f, rect.width / MathX.Max(size.x + size.z, 1E-06f));
		float shrinkY = MathX.Min(1f, rect.height / MathX.Max(size.y + size.w, 1E-06f));
		float[] xs = { rect.x, rect.x + size.x * shrinkX, rect.x + rect.width - size.z * shrinkX, rect.x + rect.width };
		float[] ys = { rect.y, rect.y + size.y * shrinkY, rect.y + rect.height - size.w * shrinkY, rect.y + rect.height };
		float[] us = { uv.x, uv.x + borders.x * uv.width, uv.x + (1f - borders.z) * uv.width, uv.x + uv.width };
		float[] vs = { uv.y, uv.y + borders.y * uv.height, uv.y + (1f - borders.w) * uv.height, uv.y + uv.height };
		for (int y = 0; y < 3; y++)
		{
			for (int x = 0; x < 3; x++)
			{
				Rect cell = new Rect(xs[x], ys[y], xs[x + 1] - xs[x], ys[y + 1] - ys[y]);
				Rect cellUV = new Rect(us[x], vs[y], us[x + 1] - us[x], vs[y + 1] - vs[y]);
				colorX bottomLeft = CornerColor(xs[x], ys[y], in rect);
				colorX topLeft = CornerColor(xs[x], ys[y + 1], in rect);
				colorX topRight = CornerColor(xs[x + 1], ys[y + 1], in rect);
				colorX bottomRight = CornerColor(xs[x + 1], ys[y], in rect);
				AddQuad(submesh, in cell, in cellUV, in bottomLeft, in topLeft, in topRight, in bottomRight);
			}
		}
	}

	/// <summary>
	/// Blends the four corner colours at a point of the rect.
	/// </summary>
	private colorX CornerColor(float x, float y, in Rect rect)
	{
		float2 n = rect.GetNormalizedPoint(new float2(x, y));
		colorX bottom = MathX.LerpUnclamped(ColorBottomLeft, ColorBottomRight, n.x);
		colorX top = MathX.LerpUnclamped(ColorTopLeft, ColorTopRight, n.x);
		return MathX.LerpUnclamped(bottom, top, n.y);
	}

	/// <summary>
	/// Adds a quad facing -Z with its corner colours given counter-clockwise from the bottom left.
	/// </summary>
	internal static void AddQuad(TriangleSubmesh submesh, in Rect rect, in Rect uv, in colorX bottomLeft, in colorX topLeft, in colorX topRight, in colorX bottomRight)
	{
		MeshX mesh = submesh.Mesh;
		float2 min = rect.ExtentMin;
		float2 max = rect.ExtentMax;
		float2 uvMin = uv.ExtentMin;
		float2 uvMax = uv.ExtentMax;
		Vertex v0 = AddVertex(mesh, new float3(min.x, min.y, 0f), uvMin, in bottomLeft);
		Vertex v1 = AddVertex(mesh, new float3(min.x, max.y, 0f), new float2(uvMin.x, uvMax.y), in topLeft);
		Vertex v2 = AddVertex(mesh, new float3(max.x, max.y, 0f), uvMax, in topRight);
		Vertex v3 = AddVertex(mesh, new float3(max.x, min.y, 0f), new float2(uvMax.x, uvMin.y), in bottomRight);
		submesh.AddQuadAsTriangles(v0.Index, v1.Index, v2.Index, v3.Index);
	}

	private static Vertex AddVertex(MeshX mesh, in float3 position, in float2 uv, in colorX color)
	{
		Vertex vertex = mesh.AddVertex(in position);
		vertex.UV0 = uv;
		vertex.Color = color.ToProfile(mesh.Profile).baseColor;
		return vertex;
	}
}
