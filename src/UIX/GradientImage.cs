/*
 * An image tinted by four corner colors, each defaulting to white. PrepareCompute copies the
 * synced tints into private fields, and the Color* overrides return those copies, so later compute
 * steps see values fixed at preparation time.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

public class GradientImage : ImageBase
{
    public readonly Sync<colorX> TintTopLeft;

    public readonly Sync<colorX> TintTopRight;

    public readonly Sync<colorX> TintBottomRight;

    public readonly Sync<colorX> TintBottomLeft;

    private colorX _tintTopLeft;

    private colorX _tintTopRight;

    private colorX _tintBottomRight;

    private colorX _tintBottomLeft;

    protected override colorX ColorTopLeft => _tintTopLeft;

    protected override colorX ColorTopRight => _tintTopRight;

    protected override colorX ColorBottomRight => _tintBottomRight;

    protected override colorX ColorBottomLeft => _tintBottomLeft;

    protected override void OnAwake()
    {
        base.OnAwake();
        TintTopLeft.Value = colorX.White;
        TintTopRight.Value = colorX.White;
        TintBottomRight.Value = colorX.White;
        TintBottomLeft.Value = colorX.White;
    }

    public override void PrepareCompute()
    {
        // Base preparation runs first so that the sprite, material and fill settings are captured
        // alongside the tints.
        base.PrepareCompute();
        _tintTopLeft = TintTopLeft;
        _tintTopRight = TintTopRight;
        _tintBottomRight = TintBottomRight;
        _tintBottomLeft = TintBottomLeft;
    }
}
