using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// A user's menu of actions, opened by a summoner at a pointer. Each item is a button with an
/// icon and a label; the summoner fills the menu after opening it, and closing clears it.
/// </summary>
[Category(new string[] { "Radiant UI/Context Menu" })]
public partial class ContextMenu : Component
{
	public enum MenuStateEnum
	{
		Closed,
		Opened
	}

	public const float ITEM_HEIGHT = 48f;

	public readonly SyncRef<User> Owner;

	protected readonly Sync<MenuStateEnum> _state;

	protected readonly SyncRef<IWorldElement> _summoner;

	protected readonly SyncRef<Canvas> _canvas;

	protected readonly SyncRef<Slot> _itemsRoot;

	public MenuStateEnum MenuState => _state.Value;

	public IWorldElement CurrentSummoner => _summoner.Target;

	public Canvas Canvas => _canvas.Target;

	protected override void OnAttach()
	{
		base.OnAttach();
		Slot visual = Slot.AddSlot("Visual");
		UIBuilder ui = new UIBuilder(visual, 400f, 100f, 0.001f);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		_canvas.Target = ui.Canvas;
		ui.Style.MinHeight = ITEM_HEIGHT;
		ui.VerticalLayout(4f, 4f);
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		_itemsRoot.Target = ui.Root;
		visual.ActiveSelf = false;
	}

	/// <summary>
	/// Opens the menu for the summoner in front of the pointer, with no items yet.
	/// </summary>
	public Task OpenMenu(IWorldElement summoner, Slot pointer, ContextMenuOptions options = default(ContextMenuOptions))
	{
		ClearItems();
		_summoner.Target = summoner;
		_state.Value = MenuStateEnum.Opened;
		Slot visual = _canvas.Target?.Slot;
		if (visual != null)
		{
			if (pointer != null && !options.keepPosition)
			{
				visual.GlobalPosition = pointer.GlobalPosition;
				visual.GlobalRotation = pointer.GlobalRotation;
			}
			visual.ActiveSelf = !options.hidden;
		}
		return Task.CompletedTask;
	}

	public void Close()
	{
		_state.Value = MenuStateEnum.Closed;
		_summoner.Target = null;
		ClearItems();
		Slot visual = _canvas.Target?.Slot;
		if (visual != null)
		{
			visual.ActiveSelf = false;
		}
	}

	[SyncMethod(typeof(ButtonEventHandler), new string[] { })]
	public void CloseMenu(IButton button, ButtonEventData eventData)
	{
		Close();
	}

	private void ClearItems()
	{
		_itemsRoot.Target?.DestroyChildren();
	}

	public ContextMenuItem AddItem(in LocaleString label, Uri icon, in colorX? color = null, ButtonEventHandler action = null)
	{
		ContextMenuItem item = AddItem(in label, (IAssetProvider<Sprite>)null, color ?? colorX.White, action);
		item.SpriteURL = icon;
		return item;
	}

	/// <summary>
	/// Adds a button with the label and sprite, tinted by the colour, that runs the action.
	/// </summary>
	public ContextMenuItem AddItem(in LocaleString label, IAssetProvider<Sprite> sprite, in colorX color, ButtonEventHandler action = null)
	{
		UIBuilder ui = new UIBuilder(_itemsRoot.Target);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.Style.MinHeight = ITEM_HEIGHT;
		Button button = ui.Button(sprite, colorX.White, in label);
		ContextMenuItem item = button.Slot.AttachComponent<ContextMenuItem>();
		Image icon = button.Icon ?? button.Slot.AddSlot("Icon").AttachComponent<Image>();
		item.Setup(button, button.Label, icon);
		item.Sprite.Target = sprite;
		item.Color.Value = color;
		if (action != null)
		{
			button.SetupAction(action);
		}
		return item;
	}

	public ContextMenuItem AddRefItem<T>(in LocaleString label, Uri icon, in colorX? color, ButtonEventHandler<T> action, T argument) where T : class, IWorldElement
	{
		ContextMenuItem item = AddItem(in label, icon, in color);
		item.Button.SetupRefAction(action, argument);
		return item;
	}

	public ContextMenuItem AddDelegateItem<T>(in LocaleString label, Uri icon, in colorX? color, ButtonEventHandler<T> action, T argument) where T : Delegate
	{
		ContextMenuItem item = AddItem(in label, icon, in color);
		item.Button.SetupDelegateAction(action, argument);
		return item;
	}

	/// <summary>
	/// One item that turns the field on and off, labelled and coloured by its state.
	/// </summary>
	public ContextMenuItem AddToggleItem(IField<bool> field, string trueLabel, string falseLabel, colorX trueColor, colorX falseColor, Uri trueIcon = null, Uri falseIcon = null)
	{
		ContextMenuItem item = AddItem(field.Value ? trueLabel : falseLabel, field.Value ? trueIcon : falseIcon, field.Value ? trueColor : falseColor);
		item.SetupToggle(field, new OptionDescription<bool>(reference: true, trueLabel.AsLocaleKey(), trueColor, trueIcon), new OptionDescription<bool>(reference: false, falseLabel.AsLocaleKey(), falseColor, falseIcon));
		return item;
	}

	/// <summary>
	/// One item per value that sets the field to it; the item of the current value takes the
	/// matched colour.
	/// </summary>
	public void AddValueSetItems<T>(IField<T> field, colorX matchedColor, colorX unmatchedColor, params ValueSetOption<T>[] options)
	{
		foreach (ValueSetOption<T> option in options)
		{
			ContextMenuItem item = AddItem(in option.label, option.icon, EqualityComparer<T>.Default.Equals(field.Value, option.value) ? matchedColor : unmatchedColor);
			item.SetupValueSet(field, option.value, new OptionDescription<T>(option.value, option.label, option.enabledColor ?? matchedColor, option.icon), new OptionDescription<T>(option.value, option.label, unmatchedColor, option.icon));
		}
	}

	/// <summary>
	/// One item per enum value (or per given option), labelled through the format.
	/// </summary>
	public void AddEnumSetItems<E>(IField<E> field, string labelFormat, colorX matchedColor, colorX unmatchedColor, List<OptionDescription<E>> options = null) where E : Enum
	{
		if (options == null)
		{
			options = new List<OptionDescription<E>>();
			foreach (E value in Enum.GetValues(typeof(E)))
			{
				options.Add(new OptionDescription<E>(value, (LocaleString)string.Format(labelFormat, value)));
			}
		}
		foreach (OptionDescription<E> option in options)
		{
			bool matched = EqualityComparer<E>.Default.Equals(field.Value, option.reference);
			ContextMenuItem item = AddItem(in option.label, option.spriteUrl, matched ? (option.color ?? matchedColor) : unmatchedColor);
			item.SetupValueSet(field, option.reference, new OptionDescription<E>(option.reference, option.label, option.color ?? matchedColor, option.spriteUrl), new OptionDescription<E>(option.reference, option.label, unmatchedColor, option.spriteUrl));
		}
	}

	/// <summary>
	/// One item that steps the field to the next of the options on each press.
	/// </summary>
	public ContextMenuItem AddEnumShiftItem<E>(IField<E> field, List<OptionDescription<E>> options) where E : Enum
	{
		OptionDescription<E> current = options.Find((OptionDescription<E> o) => EqualityComparer<E>.Default.Equals(o.reference, field.Value));
		ContextMenuItem item = AddItem(in current.label, current.spriteUrl, current.color ?? colorX.White);
		ValueOptionDescriptionDriver<E> driver = item.AttachOptionDescriptionDriver<E>();
		driver.Value.Target = field;
		driver.Setup(options);
		item.Button.SetupEnumShift(field, null);
		return item;
	}
}
