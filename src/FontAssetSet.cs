/*
 * Groups a main font with fallback fonts and builds an Elements.Assets.FontSet from their loaded
 * data. The main font comes first, then the fallbacks in the order they were added. ToFontSet
 * returns null while any font's data is missing.
 */
using System.Collections.Generic;
using Elements.Assets;

namespace FenrefenEngine;

public readonly struct FontAssetData
{
    /// <summary>
    /// Read from provider.Asset when the struct is built, so it does not follow later reassignments
    /// of that property.
    /// </summary>
    public readonly Font font;
    
    public readonly IAssetProvider<Font> provider;

    public FontAssetData(IAssetProvider<Font> provider)
    {
        this.provider = provider;
        this.font = provider.Asset;
    }
}

public class FontAssetSet
{
    /// <summary>
    /// The constructor adds the main font, so index 0 exists from construction.
    /// </summary>
    public FontAssetData MainFont => Fonts[0];

    public readonly List<FontAssetData> Fonts = new List<FontAssetData>();

    public FontAssetSet(IAssetProvider<Font> mainFont) => Add(mainFont);

    public void Add(IAssetProvider<Font> font) => Fonts.Add(new FontAssetData(font));

    public Elements.Assets.FontSet ToFontSet()
    {
        if (MainFont.font?.Data == null)
            return null;
        
        var set = new Elements.Assets.FontSet(MainFont.font.Data);
        
        for (int i = 1; i < Fonts.Count; i++)
        {
            var img = Fonts[i].font?.Data;
            if (img == null)
                return null;
            
            set.Fonts.Add(img);
        }
        
        return set;
    }
}
