using Elements.Core;

namespace FenrefenEngine;

public partial class TextureSizeDriver
{
	/// <summary>
	/// Drives the target with the texture's pixel size times Premultiply and Ratio, taken as it is
	/// (Absolute) or scaled to a height of one, a width of one, or a longest side of one
	/// (Normalized), then kept within MaxSize. An 8x4 texture gives (1, 0.5) when normalized. The
	/// target is left alone until the texture has loaded.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		ITexture2D texture = Texture.Asset;
		if (!Target.IsLinkValid || texture == null || texture.Size.x <= 0 || texture.Size.y <= 0)
		{
			return;
		}
		float2 size = new float2(texture.Size.x, texture.Size.y) * Premultiply.Value * Ratio.Value;
		switch (DriveMode.Value)
		{
		case Mode.UnitHeight:
			size /= size.y;
			break;
		case Mode.UnitWidth:
			size /= size.x;
			break;
		case Mode.Normalized:
			size /= MathX.Max(size.x, size.y);
			break;
		}
		float2 max = MaxSize.Value;
		size = new float2(MathX.Min(size.x, max.x), MathX.Min(size.y, max.y));
		if (Target.Target.Value != size)
		{
			Target.Target.Value = size;
		}
	}
}
