using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// A button of the dash's bar: its screen's icon and label; pressing it switches the dash to
/// the screen.
/// </summary>
[Category(new string[] { "Radiant UI/Screens" })]
public class RadiantDashButton : Component, IButtonPressReceiver
{
	public readonly SyncRef<RadiantDashScreen> Screen;

	protected readonly SyncRef<RectTransform> _iconRect;

	protected readonly SyncRef<Text> _label;

	protected readonly SyncRef<Image> _icon;

	public RectTransform IconRect => _iconRect.Target;

	/// <summary>
	/// Builds the button under the slot for the screen.
	/// </summary>
	internal void Setup(RadiantDashScreen screen)
	{
		Screen.Target = screen;
		UIBuilder ui = new UIBuilder(base.Slot);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.Root.AttachComponent<Button>();
		ui.Next("Icon");
		_icon.Target = ui.Current.AttachComponent<Image>();
		_iconRect.Target = _icon.Target.RectTransform ?? ui.Current.GetComponent<RectTransform>();
		_label.Target = ui.Text(screen.Label.Value ?? "");
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		RadiantDashScreen screen = Screen.Target;
		if (screen == null)
		{
			return;
		}
		if (_label.Target != null && _label.Target.Content.Value != screen.Label.Value)
		{
			_label.Target.Content.Value = screen.Label.Value;
		}
		base.Slot.ActiveSelf = screen.ScreenEnabled.Value;
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		Screen.Target?.Dash?.SwitchTo(Screen.Target);
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
