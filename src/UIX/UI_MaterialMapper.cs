namespace FenrefenEngine.UIX;

/// <summary>
/// Picks the material (and property block) a graphic's geometry is drawn with in a canvas chunk,
/// from the chunk's base material and the key the graphic asked its submesh with.
/// usingDefaultMaterial tells that the base material is the canvas' default one.
/// </summary>
public delegate MaterialMap UI_MaterialMapper(GraphicsChunk.RenderData renderData, IAssetProvider<Material> baseMaterial, object key, bool usingDefaultMaterial);
