/*
 * Fills each face of a cubemap with a checkerboard of two colours, and each face has its own pair.
 * PrepareAssetUpdateData copies the synced settings into private fields. UpdateTextureData then
 * reads only those copies as it writes every pixel of all six faces. The bitmap itself is
 * allocated and uploaded by ProceduralCubemapBase, which calls these two methods in that order.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Cubemaps")]
public class CheckerboardCubemap : ProceduralCubemap
{
    /// <summary>
    /// Side length of one checker square in pixels. It is read through _checkerSize, which is never
    /// below 1.
    /// </summary>
    public readonly Sync<int> CheckerSize;

    /// <summary>
    /// Each face has a pair of colours, named PosX to NegZ after the face they colour. Color0 and
    /// Color1 alternate square by square.
    /// </summary>
    public readonly Sync<colorX> PosX_Color0;
    public readonly Sync<colorX> PosX_Color1;

    public readonly Sync<colorX> NegX_Color0;
    public readonly Sync<colorX> NegX_Color1;

    public readonly Sync<colorX> PosY_Color0;
    public readonly Sync<colorX> PosY_Color1;

    public readonly Sync<colorX> NegY_Color0;
    public readonly Sync<colorX> NegY_Color1;

    public readonly Sync<colorX> PosZ_Color0;
    public readonly Sync<colorX> PosZ_Color1;

    public readonly Sync<colorX> NegZ_Color0;
    public readonly Sync<colorX> NegZ_Color1;

    /// <summary>
    /// Snapshots of the synced values, filled by PrepareAssetUpdateData. UpdateTextureData reads
    /// only these and never the Sync fields.
    /// </summary>
    private int _checkerSize;

    private colorX _posX0;
    private colorX _posX1;

    private colorX _negX0;
    private colorX _negX1;

    private colorX _posY0;
    private colorX _posY1;

    private colorX _negY0;
    private colorX _negY1;

    private colorX _posZ0;
    private colorX _posZ1;

    private colorX _negZ0;
    private colorX _negZ1;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Defaults: 32-pixel squares, and a distinct hue per face. Each face's second colour is
        // its first with RGB scaled to a quarter, so red pairs with a dark red.
        CheckerSize.Value = 32;

        PosX_Color0.Value = colorX.Red;
        PosX_Color1.Value = colorX.Red.MulRGB(0.25f);

        NegX_Color0.Value = colorX.Magenta;
        NegX_Color1.Value = colorX.Magenta.MulRGB(0.25f);

        PosY_Color0.Value = colorX.Green;
        PosY_Color1.Value = colorX.Green.MulRGB(0.25f);

        NegY_Color0.Value = colorX.Yellow;
        NegY_Color1.Value = colorX.Yellow.MulRGB(0.25f);

        PosZ_Color0.Value = colorX.Blue;
        PosZ_Color1.Value = colorX.Blue.MulRGB(0.25f);

        NegZ_Color0.Value = colorX.Cyan;
        NegZ_Color1.Value = colorX.Cyan.MulRGB(0.25f);
    }

    protected override void PrepareAssetUpdateData()
    {
        // A size of 0 or below becomes 1, which keeps the divisions in UpdateTextureData from
        // dividing by zero.
        _checkerSize = MathX.Max(CheckerSize, 1);

        _posX0 = PosX_Color0;
        _posX1 = PosX_Color1;

        _negX0 = NegX_Color0;
        _negX1 = NegX_Color1;

        _posY0 = PosY_Color0;
        _posY1 = PosY_Color1;

        _negY0 = NegY_Color0;
        _negY1 = NegY_Color1;

        _posZ0 = PosZ_Color0;
        _posZ1 = PosZ_Color1;

        _negZ0 = NegZ_Color0;
        _negZ1 = NegZ_Color1;
    }

    protected override void UpdateTextureData(BitmapCube cube)
    {
        for (int mapIndex = 0; mapIndex < 6; ++mapIndex)
        {
            // Indices 0 to 5 are cast straight to Face values. An index that matches no case below
            // leaves both colours at default.
            var face = (BitmapCube.Face)mapIndex;

            colorX color0 = default;
            colorX color1 = default;
            switch (face)
            {
                case BitmapCube.Face.PosX:
                    color0 = _posX0;
                    color1 = _posX1;
                    break;

                case BitmapCube.Face.NegX:
                    color0 = _negX0;
                    color1 = _negX1;
                    break;

                case BitmapCube.Face.PosY:
                    color0 = _posY0;
                    color1 = _posY1;
                    break;

                case BitmapCube.Face.NegY:
                    color0 = _negY0;
                    color1 = _negY1;
                    break;

                case BitmapCube.Face.PosZ:
                    color0 = _posZ0;
                    color1 = _posZ1;
                    break;

                case BitmapCube.Face.NegZ:
                    color0 = _negZ0;
                    color1 = _negZ1;
                    break;
            }

            for (int y = 0; y < cube.Size.y; ++y)
            {
                // Square parity is pixel index divided by square size, then taken mod 2. With size
                // 32, y = 40 gives 1 (odd) and x = 10 gives 0 (even). Their XOR is true, so that
                // pixel gets color0. Pixel (0,0) has both even, so it gets color1.
                bool isYEven = ((y / _checkerSize) & 1) == 0;
                for (int x = 0; x < cube.Size.x; ++x)
                {
                    bool isXEven = ((x / _checkerSize) & 1) == 0;
                    colorX color = isXEven ^ isYEven ? color0 : color1;
                    // The colour is converted to the bitmap's colour profile before its base
                    // colour is written.
                    cube.SetPixel(x, y, face, color.ConvertProfile(cube.Profile).baseColor);
                }
            }
        }
    }

    /// <summary>
    /// No per-instance data to drop; the bitmap is disposed by the base ClearAsset.
    /// </summary>
    protected override void ClearTextureData()
    {
    }
}
