/*
 * Paints each pixel with its normalized position, with red from x and green from y.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Textures")]
public class UVTexture : ProceduralTexture
{
    protected override void PrepareAssetUpdateData()
    {
    }

    protected override void ClearTextureData()
    {
    }

    protected override void UpdateTextureData(Bitmap2D tex2D)
    {
        for (int i = 0; i < tex2D.Size.y; i++)
        {
            for (int j = 0; j < tex2D.Size.x; j++)
            {
                // Each coordinate is divided by the size, so in a 128-wide texture x 64 gives red
                // 0.5 and the last column gives 127/128, never 1.
                color color = new color((float)j / (float)tex2D.Size.x, (float)i / (float)tex2D.Size.y, 0f);
                tex2D.SetPixel(j, i, in color);
            }
        }
    }
}
