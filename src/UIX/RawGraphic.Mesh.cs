using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.UIX;

/// <summary>
/// The mesh half of RawGraphic: one quad over the fill rect with the given UV rect, orientation,
/// normal and tangent, drawn with the material and property block as they are.
/// </summary>
public partial class RawGraphic
{
	public override void ComputeGraphic(GraphicsChunk.RenderData renderData)
	{
		if (_hideWithNoMaterial && _material == null)
		{
			return;
		}
		Rect rect = RectTransform.LocalComputeRect;
		rect = new Rect(rect.position + rect.size * _fillRect.position, rect.size * _fillRect.size);
		Rect uv = _uvRect;
		if (_preserveUVaspect && rect.width > 0f && rect.height > 0f)
		{
			// The UV rect is cut down around its centre to the aspect of the drawn rect.
			bool sideways = _orientation == RectOrientation.Clockwise90 || _orientation == RectOrientation.CounterClockwise90;
			float aspect = sideways ? rect.height / rect.width : rect.width / rect.height;
			float uvAspect = uv.width / uv.height;
			if (uvAspect > aspect)
			{
				float width = uv.height * aspect;
				uv = new Rect(uv.x + (uv.width - width) * 0.5f, uv.y, width, uv.height);
			}
			else
			{
				float height = uv.width / aspect;
				uv = new Rect(uv.x, uv.y + (uv.height - height) * 0.5f, uv.width, height);
			}
		}
		TriangleSubmesh submesh = renderData.GetSubmesh(_material, _propertyBlock, ImageBase.TextureMaterialMapper);
		MeshX mesh = submesh.Mesh;
		int start = mesh.VertexCount;
		ImageBase.AddQuad(submesh, in rect, new Rect(0f, 0f, 1f, 1f), in _tint, in _tint, in _tint, in _tint);
		// Corners in the order the quad adds them: bottom left, top left, top right, bottom right.
		float2[] corners = { uv.ExtentMin, new float2(uv.x, uv.y + uv.height), uv.ExtentMax, new float2(uv.x + uv.width, uv.y) };
		int shift = _orientation switch
		{
			RectOrientation.CounterClockwise90 => 1,
			RectOrientation.UpsideDown180 => 2,
			RectOrientation.Clockwise90 => 3,
			_ => 0,
		};
		for (int i = 0; i < 4; i++)
		{
			Vertex vertex = mesh.GetVertex(start + i);
			vertex.UV0 = corners[(i + shift) % 4];
			if (_normal.HasValue)
			{
				vertex.Normal = _normal.Value;
			}
			if (_tangent.HasValue)
			{
				vertex.Tangent4 = _tangent.Value;
			}
		}
	}
}
