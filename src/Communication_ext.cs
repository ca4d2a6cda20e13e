/*
 * Declares delegates that map a font asset to a glyph atlas and that handle an element name paired
 * with an old name.
 */
namespace FenrefenEngine;

public delegate void FontMaterialMapper(IAssetProvider<Font> fontAsset, GlyphAtlasManager glyphAtlas);
public delegate void ElementMappingHandler(string element, string oldName);
