using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// One entry of a context menu: a button with a label and an icon. Color tints the button, and
/// the icon follows Sprite, or the sprite of SpriteURL when that is set.
/// </summary>
[Category(new string[] { "UIX/Interaction" })]
public partial class ContextMenuItem : Component
{
	public readonly SyncRef<IField<string>> Label;

	public readonly Sync<colorX> Color;

	public readonly SyncRef<IAssetProvider<Sprite>> Sprite;

	public readonly SyncRef<UIX.Image> Icon;

	protected readonly SyncRef<UIX.Button> _button;

	protected readonly Sync<Uri> _spriteURL;

	protected readonly FieldDrive<colorX> _buttonColor;

	public UIX.Button Button => _button.Target;

	public string LabelText
	{
		get
		{
			return Label.Target?.Value;
		}
		set
		{
			if (Label.Target != null)
			{
				Label.Target.Value = value;
			}
		}
	}

	public Uri SpriteURL
	{
		get
		{
			return _spriteURL.Value;
		}
		set
		{
			_spriteURL.Value = value;
		}
	}

	public IField<Uri> SpriteURLField => _spriteURL;

	internal void Setup(UIX.Button button, UIX.Text label, UIX.Image icon)
	{
		_button.Target = button;
		Label.Target = label.Content;
		Icon.Target = icon;
		_buttonColor.Target = button.BaseColor;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (_buttonColor.IsLinkValid)
		{
			_buttonColor.Target.Value = Color.Value;
		}
		if (_spriteURL.GetWasChangedAndClear() && _spriteURL.Value != null)
		{
			Sprite.Target = Slot.AttachSprite(_spriteURL.Value);
		}
		UIX.Image icon = Icon.Target;
		if (icon != null && !icon.Sprite.IsDriven)
		{
			icon.Sprite.Target = Sprite.Target;
		}
	}
}
