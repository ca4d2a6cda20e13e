using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// Draws its sprite, or a plain quad without one, tinted by one colour.
/// </summary>
[Category(new string[] { "UIX/Graphics" })]
public class Image : ImageBase
{
	public readonly Sync<colorX> Tint;

	private colorX _tint;

	protected override colorX ColorTopLeft => _tint;

	protected override colorX ColorTopRight => _tint;

	protected override colorX ColorBottomRight => _tint;

	protected override colorX ColorBottomLeft => _tint;

	protected override void OnAwake()
	{
		base.OnAwake();
		Tint.Value = colorX.White;
	}

	public override void PrepareCompute()
	{
		base.PrepareCompute();
		_tint = Tint;
	}
}
