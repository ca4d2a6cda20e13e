using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A white rounded rectangle on a transparent texture, for a sprite on the same slot (attaching
/// it makes that sprite show it, nine-sliced about its middle). The corners follow a
/// superellipse whose exponent is Sharpness (higher is squarer; 0 or less gives square corners);
/// a positive OutlineThickness (in pixels) draws only an outline that wide.
/// </summary>
[Category(new string[] { "Assets/Procedural Textures" })]
public class RoundRect : ProceduralTextureBase
{
	/// <summary>The rectangle in pixels; the texture reaches to its far corner.</summary>
	public readonly Sync<Rect> Rect;

	public readonly Sync<float> OutlineThickness;

	public readonly Sync<float> Sharpness;

	private Rect _rect;

	private float _outline;

	private float _sharpness;

	protected override int2 GenerateSize => new int2((int)MathF.Ceiling(Rect.Value.x + Rect.Value.width), (int)MathF.Ceiling(Rect.Value.y + Rect.Value.height));

	protected override bool GenerateMipmaps => false;

	protected override TextureFormat GenerateFormat => TextureFormat.RGBA32;

	protected override void GenerateErrorIndication()
	{
		TextureDecoder.FillErrorTexture(tex2D);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Rect.Value = new Rect(0f, 0f, 64f, 64f);
		Sharpness.Value = 4f;
		WrapModeU.Value = TextureWrapMode.Clamp;
		WrapModeV.Value = TextureWrapMode.Clamp;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		SpriteProvider sprite = base.Slot.GetComponent<SpriteProvider>();
		if (sprite != null)
		{
			sprite.Texture.Target = this;
			sprite.Borders.Value = new float4(0.5f, 0.5f, 0.5f, 0.5f);
		}
	}

	protected override void PrepareAssetUpdateData()
	{
		_rect = Rect.Value;
		_outline = OutlineThickness.Value;
		_sharpness = Sharpness.Value;
	}

	protected override void ClearTextureData()
	{
	}

	protected override void UpdateTextureData(Bitmap2D tex2D)
	{
		float2 half = new float2(_rect.width, _rect.height) * 0.5f;
		float radius = MathX.Min(half.x, half.y);
		for (int y = 0; y < tex2D.Size.y; y++)
		{
			for (int x = 0; x < tex2D.Size.x; x++)
			{
				float2 p = MathX.Abs(new float2(x + 0.5f - _rect.x - half.x, y + 0.5f - _rect.y - half.y) / MathX.Max(half, 1E-06f));
				float shape = _sharpness > 0f ? MathF.Pow(MathF.Pow(p.x, _sharpness) + MathF.Pow(p.y, _sharpness), 1f / _sharpness) : MathX.Max(p.x, p.y);
				// Pixels from the edge, negative inside.
				float distance = (shape - 1f) * radius;
				float alpha = MathX.Clamp01(0.5f - distance);
				if (_outline > 0f)
				{
					alpha *= MathX.Clamp01(distance + _outline + 0.5f);
				}
				tex2D.SetPixel(x, y, new color(1f, 1f, 1f, alpha));
			}
		}
	}
}
