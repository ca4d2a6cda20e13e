using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class Font
{
    /// <summary>
    /// The atlas pixels a glyph needs: an outline glyph's box at GlyphEmSize pixels per em, or an
    /// image glyph at its own resolution (its longer side at most MaxFixedSize), plus on each side
    /// the border its render method keeps.
    /// </summary>
    private int2 ComputeGlyphSize(GlyphMetrics metrics, int2? resolution)
    {
        float2 pixels;
        if (resolution.HasValue)
        {
            int2 res = resolution.Value;
            float scale = MathX.Min(1f, MaxFixedSize / (float)MathX.Max(1, MathX.Max(res.x, res.y)));
            pixels = new float2(res.x * scale, res.y * scale);
        }
        else
        {
            pixels = new float2(metrics.width, metrics.height) * GlyphEmSize;
        }

        int border = GlyphAtlas.GlyphBorder(RenderMethod, PixelRange);
        return new int2(MathX.CeilToInt(pixels.x) + border * 2, MathX.CeilToInt(pixels.y) + border * 2);
    }
}
