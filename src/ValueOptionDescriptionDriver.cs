/*
 * Builds selectable options from plain OptionDescription values and stores them as synced Option
 * entries on a driver component. Setup appends one Option per description, in list order, and each
 * Option copies the value, label, colors and sprite from its description. Missing colors become
 * white. A sprite URL takes precedence over a supplied sprite provider.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public struct OptionDescription<T>
{
	public T reference;

	public LocaleString label;

	public colorX? color;

	public IAssetProvider<Sprite> sprite;

	public Uri spriteUrl;

	public colorX? spriteTint;

	public OptionDescription(T reference, LocaleString label = default(LocaleString), colorX? buttonColor = null, Uri spriteUrl = null, IAssetProvider<Sprite> sprite = null, colorX? spriteTint = null)
	{
		this.reference = reference;
		this.label = label;
		this.color = buttonColor;
		this.spriteUrl = spriteUrl;
		this.sprite = sprite;
		this.spriteTint = spriteTint;
	}

	/// <summary>
	/// This overload takes no button color and chains to the main constructor with a null color.
	/// </summary>
	public OptionDescription(T reference, LocaleString label = default(LocaleString), Uri spriteUrl = null, IAssetProvider<Sprite> sprite = null, colorX? spriteTint = null)
		: this(reference, label, null, spriteUrl, sprite, spriteTint)
	{
	}

	public OptionDescription(T reference, LocaleString label = default(LocaleString))
		: this(reference, label, (Uri)null, (IAssetProvider<Sprite>)null, (colorX?)null)
	{
	}
}
[Category(new string[] { "Common UI/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueOptionDescriptionDriver<T> : Component
{
	public class Option : SyncObject
	{
		public readonly Sync<T> ReferenceValue;

		public readonly Sync<string> Label;

		public readonly Sync<colorX> Color;

		public readonly AssetRef<Sprite> Sprite;

		public readonly Sync<colorX> SpriteTint;

		public void SetupFrom(OptionDescription<T> option)
		{
			ReferenceValue.Value = option.reference;
			LocaleHelper.AssignLocaleString(Label, option.label);
			Color.Value = option.color.GetValueOrDefault(colorX.White);
			SpriteTint.Value = option.spriteTint.GetValueOrDefault(colorX.White);
			if (option.spriteUrl != null)
			{
				// When a URL is given, a sprite is attached to the option's own slot with
				// getExisting set to false, and the passed provider is ignored.
				SpriteProvider spriteProvider = base.Slot.AttachSprite(option.spriteUrl, getExisting: false);
				Sprite.Target = spriteProvider;
			}
			else
			{
				Sprite.Target = option.sprite;
			}
		}
	}

	public readonly RelayRef<IField<T>> Value;

	public readonly Sync<bool> ForceDeselected;

	public readonly FieldDrive<string> Label;

	public readonly FieldDrive<colorX> Color;

	public readonly RefDrive<IAssetProvider<Sprite>> Sprite;

	public readonly FieldDrive<Uri> SpriteURL;

	public readonly FieldDrive<colorX> SpriteTint;

	public readonly Option DefaultOption;

	public readonly SyncList<Option> Options;

	public readonly Sync<colorX> SpriteTintBase;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override void OnAwake()
	{
		base.OnAwake();
		// New instances start with a white sprite tint base.
		SpriteTintBase.Value = colorX.White;
	}

	public void Setup(List<OptionDescription<T>> options)
	{
		foreach (OptionDescription<T> option in options)
		{
			// Existing options are kept, so calling Setup twice with the same list appends
			// duplicate entries.
			Options.Add().SetupFrom(option);
		}
	}
}
