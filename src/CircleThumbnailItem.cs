using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// A list entry with a round thumbnail on its left, ringed by an outline and marked by a status dot,
/// and the entry's own content to the right. The whole entry is a button: hovering highlights it,
/// pressing selects it.
/// </summary>
[Category("Hidden")]
public abstract class CircleThumbnailItem : Component
{
	protected readonly SyncRef<Image> _background;

	protected readonly SyncRef<StaticTexture2D> _thumbnailTexture;

	protected readonly SyncRef<Image> _statusIndicator;

	protected readonly SyncRef<Button> _button;

	private bool _lastHighlighted;

	/// <summary>
	/// The outline's width around the thumbnail, in canvas units.
	/// </summary>
	protected virtual float ThumbnailOutlineThickness => 4f;

	public bool IsHighlighted => _button.Target?.IsHovering.Value ?? false;

	public abstract void UpdateBackground();

	protected abstract void OnSelected();

	/// <summary>
	/// Builds the entry into the builder's current place and leaves the builder nested in it, so
	/// the caller nests out once more when done. Returns the content area right of the thumbnail.
	/// </summary>
	protected RectTransform BuildBaseUI(UIBuilder ui)
	{
		_background.Target = ui.Image(colorX.Clear);
		_button.Target = ui.Current.AttachComponent<Button>();
		_button.Target.Pressed.Target = OnPressed;
		ui.Nest();
		ui.SplitHorizontally(0.25f, out RectTransform thumbnailArea, out RectTransform content, 0.02f);
		// The thumbnail column is kept square, so the circles stay round.
		thumbnailArea.Slot.AttachComponent<AspectRatioFitter>();
		Image outline = thumbnailArea.Slot.AttachComponent<Image>();
		outline.Sprite.Target = ui.CircleSprite;
		ui.NestInto(thumbnailArea);
		ui.Empty("Thumbnail");
		ui.SetPadding(ThumbnailOutlineThickness);
		ui.Nest();
		ui.SpriteMask(ui.CircleSprite);
		_thumbnailTexture.Target = Slot.AttachTexture(OfficialAssets.Graphics.Thumbnails.CheckerGrid);
		ui.Image(_thumbnailTexture.Target);
		ui.NestOut();
		// The status dot covers the thumbnail's lower right quarter.
		_statusIndicator.Target = ui.Image(ui.CircleSprite, colorX.White);
		_statusIndicator.Target.RectTransform.AnchorMin.Value = new float2(0.7f, 0f);
		_statusIndicator.Target.RectTransform.AnchorMax.Value = new float2(1f, 0.3f);
		ui.NestOut();
		return content;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (_lastHighlighted != IsHighlighted)
		{
			_lastHighlighted = IsHighlighted;
			UpdateBackground();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnPressed(IButton button, ButtonEventData eventData)
	{
		OnSelected();
	}
}
