/*
 * Builds a sprite asset from a texture reference and synced rect, borders, scale and fixed size.
 * On each asset update it copies every one of these values into the sprite and then announces the
 * asset as created. Defaults are set on awake, and a helper fetches or attaches a material on the
 * same slot.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using ProtoFlux.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets" })]
public class SpriteProvider : DynamicAssetProvider<Sprite>
{
	public readonly AssetRef<ITexture2D> Texture;

	public readonly Sync<Rect> Rect;

	public readonly Sync<float4> Borders;

	[Range(0.1f, 10f, "0.00")]
	public readonly Sync<float> Scale;

	[Range(1f, 64f, "0.00")]
	public readonly Sync<float> FixedSize;

	protected override void OnAwake()
	{
		base.OnAwake();
		Scale.Value = 1f;
		Rect.Value = new Rect(0f, 0f, 1f, 1f);
		FixedSize.Value = 8f;
	}

	/// <summary>
	/// The material of type M beside the sprite, attached if there is none, for the graphics that
	/// show it.
	/// </summary>
	public M SetupMaterial<M>() where M : MaterialProvider, new()
	{
		return base.Slot.GetComponentOrAttach<M>();
	}

	protected override void UpdateAsset(Sprite asset)
	{
		asset.Texture = Texture.Target;
		asset.Rect = Rect.Value;
		asset.Borders = Borders.Value;
		asset.Scale = Scale.Value;
		asset.FixedSize = FixedSize.Value;
		// This runs after all values are copied, so anything notified sees the finished sprite
		// rather than a partly updated one.
		AssetCreated();
	}

	protected override void AssetCreated(Sprite asset)
	{
	}

	protected override void ClearAsset()
	{
	}
}
