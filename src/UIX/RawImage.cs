/*
 * Draws one textured quad. PrepareCompute copies the synced settings into fields, and
 * ComputeGraphic reads only those copies. It can shrink the rect to the aspect of the visible
 * texture region, then adds a quad to the submesh for the material and texture.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// Draws a texture over its whole rect, with a UV rect and a tint, without a sprite.
/// </summary>
[Category(new string[] { "UIX/Graphics" })]
public class RawImage : Graphic
{
	public readonly AssetRef<ITexture2D> Texture;

	public readonly AssetRef<Material> Material;

	public readonly Sync<colorX> Tint;

	public readonly Sync<Rect> UVRect;

	public readonly Sync<bool> PreserveAspect;

	public readonly Sync<bool> InteractionTarget;

	private IAssetProvider<ITexture2D> _texture;

	private IAssetProvider<Material> _material;

	private colorX _tint;

	private Rect _uvRect;

	private bool _preserveAspect;

	public override bool RequiresPreGraphicsCompute => false;

	protected override void OnAwake()
	{
		base.OnAwake();
		Tint.Value = colorX.White;
		UVRect.Value = new Rect(0f, 0f, 1f, 1f);
		// A full UV rect and a white tint show the whole texture unchanged.
		InteractionTarget.Value = true;
	}

	public override ValueTask PreGraphicsCompute()
	{
		throw new NotSupportedException();
	}

	public override bool IsPointInside(in float2 point)
	{
		// Any point counts as inside while InteractionTarget is on; the rect is not checked.
		return InteractionTarget.Value;
	}

	public override void PrepareCompute()
	{
		_texture = Texture.Target;
		_material = Material.Target;
		_tint = Tint.Value;
		_uvRect = UVRect.Value;
		_preserveAspect = PreserveAspect.Value;
	}

	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}

	public override void ComputeGraphic(GraphicsChunk.RenderData renderData)
	{
		Rect rect = RectTransform.LocalComputeRect;
		// Without a loaded texture the size is zero, and aspect fitting is skipped.
		int2 size = _texture?.Asset?.Size ?? int2.Zero;
		if (_preserveAspect && size.x > 0 && size.y > 0 && rect.height > 0f)
		{
			// The aspect is that of the UV region in pixels. For example, a 200x100 texture with a
			// full UV rect gives 2; a 100x100 rect is narrower, so the height becomes 50, centered
			// with 25 above and below.
			float aspect = size.x * _uvRect.width / (size.y * _uvRect.height);
			if (rect.width / rect.height > aspect)
			{
				float width = rect.height * aspect;
				rect = new Rect(rect.x + (rect.width - width) * 0.5f, rect.y, width, rect.height);
			}
			else
			{
				float height = rect.width / aspect;
				rect = new Rect(rect.x, rect.y + (rect.height - height) * 0.5f, rect.width, height);
			}
		}
		TriangleSubmesh submesh = renderData.GetSubmesh(_material, _texture, ImageBase.TextureMaterialMapper);
		// The same tint is used at all four corners.
		ImageBase.AddQuad(submesh, in rect, in _uvRect, in _tint, in _tint, in _tint, in _tint);
	}
}
