using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The mesh half of Text: the laid out glyphs placed at the top left of the rect, each atlas in
/// the submesh of its font material.
/// </summary>
public partial class Text
{
	/// <summary>
	/// Without vertical auto-size the layout has no height to align in, so the text is moved down
	/// by the free height times the vertical alignment here.
	/// </summary>
	public override void ComputeGraphic(GraphicsChunk.RenderData renderData)
	{
		CheckRenderManager();
		Rect rect = RectTransform.LocalComputeRect;
		float top = rect.y + rect.height;
		if (!_renderManager.VerticalAutoSize)
		{
			float free = rect.height - _totalHeight;
			top -= ComputeVerticalAlign switch
			{
				TextVerticalAlignment.Middle => free * 0.5f,
				TextVerticalAlignment.Bottom => free,
				_ => 0f,
			};
		}
		IAssetProvider<Material> material = _material;
		UI_MaterialMapper mapper = _uiMaterialMapper;
		_renderManager.FillMeshData(renderData.Mesh, new float2(rect.x, top), (object key) => renderData.GetSubmesh(material, key, mapper));
	}
}
