using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// A pressable UI element. A press runs, in order, the synced delegate, the
/// IButtonPressReceiver components of the slot and the local event; hover runs the
/// IButtonHoverReceiver components and the local events.
/// </summary>
[Category(new string[] { "UIX/Interaction" })]
public class Button : InteractionElement, IButton
{
	public readonly SyncDelegate<ButtonEventHandler> Pressed;

	public readonly SyncDelegate<ButtonEventHandler> Pressing;

	public readonly SyncDelegate<ButtonEventHandler> Released;

	/// <summary>
	/// A press takes the focus away from whatever text field had it.
	/// </summary>
	public readonly Sync<bool> ClearFocusOnPress;

	SyncDelegate<ButtonEventHandler> IButton.Pressed => Pressed;

	SyncDelegate<ButtonEventHandler> IButton.Pressing => Pressing;

	SyncDelegate<ButtonEventHandler> IButton.Released => Released;

	public event ButtonEventHandler? LocalPressed;

	public event ButtonEventHandler? LocalPressing;

	public event ButtonEventHandler? LocalReleased;

	public event ButtonEventHandler? LocalHoverEnter;

	public event ButtonEventHandler? LocalHoverStay;

	public event ButtonEventHandler? LocalHoverLeave;

	/// <summary>
	/// The first text on the button's slot or below it.
	/// </summary>
	public Text? Label => Slot.GetComponentInChildren<Text>();

	/// <summary>
	/// The first image below the button's slot; the image on the slot itself is the background.
	/// </summary>
	public Image? Icon => Slot.GetComponentInChildren((Image i) => i.Slot != Slot);

	public string? LabelText
	{
		get
		{
			return Label?.Content.Value;
		}
		set
		{
			Text? label = Label;
			if (label != null)
			{
				label.Content.Value = value;
			}
		}
	}

	public IField<string>? LabelTextField => Label?.Content;

	protected override void OnAwake()
	{
		base.OnAwake();
		ClearFocusOnPress.Value = true;
	}

	/// <summary>
	/// A button attached beside an image (its background) drives the image's tint from its state,
	/// starting from the tint it has.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		Image? background = Slot.GetComponent<Image>();
		if (background != null)
		{
			SetupBackgroundColor(background.Tint);
		}
	}

	protected override void OnPressed(ButtonEventData eventData)
	{
		if (ClearFocusOnPress.Value)
		{
			LocalUser?.ClearFocus();
		}
		Pressed.Target?.Invoke(this, eventData);
		Slot.ForeachComponent(delegate(IButtonPressReceiver r)
		{
			r.Pressed(this, eventData);
		});
		LocalPressed?.Invoke(this, eventData);
	}

	protected override void OnPressing(ButtonEventData eventData)
	{
		Pressing.Target?.Invoke(this, eventData);
		Slot.ForeachComponent(delegate(IButtonPressReceiver r)
		{
			r.Pressing(this, eventData);
		});
		LocalPressing?.Invoke(this, eventData);
	}

	protected override void OnReleased(ButtonEventData eventData)
	{
		Released.Target?.Invoke(this, eventData);
		Slot.ForeachComponent(delegate(IButtonPressReceiver r)
		{
			r.Released(this, eventData);
		});
		LocalReleased?.Invoke(this, eventData);
	}

	protected override void OnHoverEnter(ButtonEventData eventData)
	{
		Slot.ForeachComponent(delegate(IButtonHoverReceiver r)
		{
			r.HoverEnter(this, eventData);
		});
		LocalHoverEnter?.Invoke(this, eventData);
	}

	protected override void OnHoverStay(ButtonEventData eventData)
	{
		Slot.ForeachComponent(delegate(IButtonHoverReceiver r)
		{
			r.HoverStay(this, eventData);
		});
		LocalHoverStay?.Invoke(this, eventData);
	}

	protected override void OnHoverLeave(ButtonEventData eventData)
	{
		Slot.ForeachComponent(delegate(IButtonHoverReceiver r)
		{
			r.HoverLeave(this, eventData);
		});
		LocalHoverLeave?.Invoke(this, eventData);
	}
}
