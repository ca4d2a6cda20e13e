/*
 * Turns touch events into button press and hover events for this slot. OnTouch first rejects a
 * touch by its type, by edit-mode and active-user filtering, or when the source is unsafe. It then
 * handles hover and press state separately: IsHovering and IsPressed decide whether a Begin or
 * Stay event counts as an enter or press or as a stay or pressing, and an End clears them. Press
 * events go to the synced delegate, then to IButtonPressReceiver components on the same slot, then
 * to local events. Hover events reach only the local events. Vibration presets fire on hover begin
 * and end, on press begin and on release.
 */
using System;

namespace FenrefenEngine;

[Category("Transform/Interaction")]
public partial class TouchButton : Component, ITouchable, IButton
{
	/// <summary>
	/// Synced press and hover flags. OnTouch reads them to tell a first Begin or Stay event from a
	/// repeated one, so a Stay that arrives while not pressed still raises Pressed.
	/// </summary>
	public Sync<bool> IsPressed;
	public Sync<bool> IsHovering;
	public Sync<bool> AcceptPhysicalTouch;
	public Sync<bool> AcceptRemoteTouch;
	public Sync<bool> AcceptOutOfSightTouch;
	public Sync<bool> EditModeOnly;
	public Sync<ActiveUserHandling> ActiveUserFilter;
	public SyncDelegate<ButtonEventHandler> Pressed;
	public SyncDelegate<ButtonEventHandler> Pressing;
	public SyncDelegate<ButtonEventHandler> Released;
	public Sync<VibratePreset> BeginPressVibration;
	public Sync<VibratePreset> PressVibration;
	public Sync<VibratePreset> HoverVibration;
	/// <summary>
	/// Optional string field that the label reads and writes through; LabelText returns null and
	/// ignores writes while this targets nothing.
	/// </summary>
	public SyncRef<IField<string>> Label;

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => AcceptOutOfSightTouch;

	SyncDelegate<ButtonEventHandler> IButton.Pressed => Pressed;

	SyncDelegate<ButtonEventHandler> IButton.Pressing => Pressing;

	SyncDelegate<ButtonEventHandler> IButton.Released => Released;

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

	public IField<string> LabelTextField => Label.Target;

	public event ButtonEventHandler LocalPressed;

	public event ButtonEventHandler LocalPressing;

	public event ButtonEventHandler LocalReleased;

	public event ButtonEventHandler LocalHoverEnter;

	public event ButtonEventHandler LocalHoverStay;

	public event ButtonEventHandler LocalHoverLeave;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Both touch types are accepted by default, while out-of-sight touch, edit-mode-only and
		// the active-user filter keep their default values.
		AcceptPhysicalTouch.Value = true;
		AcceptRemoteTouch.Value = true;
		BeginPressVibration.Value = VibratePreset.Short;
		PressVibration.Value = VibratePreset.Medium;
		HoverVibration.Value = VibratePreset.None;
	}

	public void OnTouch(in TouchEventInfo touchInfo)
	{
		if (!AcceptTouch(touchInfo))
		{
			return;
		}
		if (!CanTouchInteract(touchInfo.source))
		{
			return;
		}
		TouchSource source = touchInfo.source;
		// A null source counts as unsafe, so the event is dropped.
		if (!(source?.SafeTouchSource ?? false))
		{
			return;
		}
		if (touchInfo.hover == EventState.Begin)
		{
			HapticHelper.TryVibrate(touchInfo.source.Slot, HoverVibration);
		}
		// Example: hover Begin, Stay, Stay, End raises HoverEnter, HoverStay, HoverStay and
		// HoverLeave; an End while not hovering raises nothing but still vibrates.
		if (touchInfo.hover == EventState.Begin || touchInfo.hover == EventState.Stay)
		{
			if (!IsHovering.Value)
			{
				IsHovering.Value = true;
				RunHoverEnter(GenerateEventData(in touchInfo));
			}
			else
			{
				RunHoverStay(GenerateEventData(in touchInfo));
			}
		}
		else if (touchInfo.hover == EventState.End)
		{
			HapticHelper.TryVibrate(touchInfo.source.Slot, HoverVibration);
			if (IsHovering.Value)
			{
				IsHovering.Value = false;
				RunHoverLeave(GenerateEventData(in touchInfo));
			}
		}
		if (touchInfo.touch == EventState.Begin)
		{
			// Begin-press vibration fires on press. Press vibration fires on release.
			HapticHelper.TryVibrate(touchInfo.source.Slot, BeginPressVibration);
		}
		// Press tracking mirrors hover: Begin, Stay, End gives Pressed, Pressing, Released, and
		// the PressVibration preset fires on End even when no press was recorded.
		if (touchInfo.touch == EventState.Begin || touchInfo.touch == EventState.Stay)
		{
			if (!IsPressed.Value)
			{
				IsPressed.Value = true;
				RunPress(GenerateEventData(in touchInfo));
			}
			else
			{
				RunPressing(GenerateEventData(in touchInfo));
			}
		}
		else if (touchInfo.touch == EventState.End)
		{
			HapticHelper.TryVibrate(touchInfo.source.Slot, PressVibration);
			if (IsPressed.Value)
			{
				IsPressed.Value = false;
				RunRelease(GenerateEventData(in touchInfo));
			}
		}
	}

	public bool CanTouchInteract(TouchSource touchSource)
	{
		if (EditModeOnly.Value && !LocalUser.EditMode)
		{
			return false;
		}
		// Uses the grab check for ActiveUserFilter against this slot, so a denied grab also denies
		// touch.
		if (!GrabbableActiveUserHandlingExtension.CanGrab(ActiveUserFilter.Value, base.Slot))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Touch types other than Physical and Remote are always rejected.
	/// </summary>
	private bool AcceptTouch(TouchEventInfo eventInfo)
	{
		if (eventInfo.type == TouchType.Physical && AcceptPhysicalTouch.Value)
		{
			return true;
		}
		if (eventInfo.type == TouchType.Remote && AcceptRemoteTouch.Value)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sets IsPressed itself as well, so the flag is true before any handler runs.
	/// </summary>
	private void RunPress(ButtonEventData eventData)
	{
		IsPressed.Value = true;
		SyncDelegate<ButtonEventHandler> pressed = Pressed;
		if (pressed.Target != null)
		{
			pressed.Target?.Invoke(this, eventData);
		}
		base.Slot.ForeachComponent(delegate(IButtonPressReceiver r)
		{
			r.Pressed(this, eventData);
		});
		this.LocalPressed?.Invoke(this, eventData);
	}

	private void RunPressing(ButtonEventData eventData)
	{
		SyncDelegate<ButtonEventHandler> pressing = Pressing;
		if (pressing.Target != null)
		{
			pressing.Target?.Invoke(this, eventData);
		}
		base.Slot.ForeachComponent(delegate(IButtonPressReceiver r)
		{
			r.Pressing(this, eventData);
		});
		this.LocalPressing?.Invoke(this, eventData);
	}

	private void RunRelease(ButtonEventData eventData)
	{
		// Clears IsPressed before handlers run, so they observe the released state.
		IsPressed.Value = false;
		SyncDelegate<ButtonEventHandler> released = Released;
		if (released.Target != null)
		{
			released.Target?.Invoke(this, eventData);
		}
		base.Slot.ForeachComponent(delegate(IButtonPressReceiver r)
		{
			r.Released(this, eventData);
		});
		this.LocalReleased?.Invoke(this, eventData);
	}

	private void RunHoverEnter(ButtonEventData eventData)
	{
		this.LocalHoverEnter?.Invoke(this, eventData);
	}

	private void RunHoverStay(ButtonEventData eventData)
	{
		this.LocalHoverStay?.Invoke(this, eventData);
	}

	private void RunHoverLeave(ButtonEventData eventData)
	{
		this.LocalHoverLeave?.Invoke(this, eventData);
	}

	void ITouchable.OnTouch(in TouchEventInfo eventInfo)
	{
		OnTouch(in eventInfo);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		IsPressed = new Sync<bool>();
		IsHovering = new Sync<bool>();
		AcceptPhysicalTouch = new Sync<bool>();
		AcceptRemoteTouch = new Sync<bool>();
		AcceptOutOfSightTouch = new Sync<bool>();
		EditModeOnly = new Sync<bool>();
		ActiveUserFilter = new Sync<ActiveUserHandling>();
		Pressed = new SyncDelegate<ButtonEventHandler>();
		Pressing = new SyncDelegate<ButtonEventHandler>();
		Released = new SyncDelegate<ButtonEventHandler>();
		BeginPressVibration = new Sync<VibratePreset>();
		PressVibration = new Sync<VibratePreset>();
		HoverVibration = new Sync<VibratePreset>();
		Label = new SyncRef<IField<string>>();
	}

	/// <summary>
	/// Indices follow field declaration order after the three base members, so adding a sync member
	/// means extending both this switch and InitializeSyncMembers.
	/// </summary>
	public override ISyncMember GetSyncMember(int index)
	{
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return IsPressed;
		case 4:
			return IsHovering;
		case 5:
			return AcceptPhysicalTouch;
		case 6:
			return AcceptRemoteTouch;
		case 7:
			return AcceptOutOfSightTouch;
		case 8:
			return EditModeOnly;
		case 9:
			return ActiveUserFilter;
		case 10:
			return Pressed;
		case 11:
			return Pressing;
		case 12:
			return Released;
		case 13:
			return BeginPressVibration;
		case 14:
			return PressVibration;
		case 15:
			return HoverVibration;
		case 16:
			return Label;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static TouchButton __New()
	{
		return new TouchButton();
	}
}
