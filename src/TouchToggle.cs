/*
 * Flips or sets a synced boolean in response to touches. OnTouch checks edit mode, the active user
 * filter and the touch type, then applies the toggle, on and off rules, and vibrates the touching
 * source if the state changed. On load, a legacy flag is mapped onto ActiveUserFilter.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Interaction" })]
public class TouchToggle : Component, ITouchable
{
	public readonly Sync<bool> State;
	public readonly Sync<TouchEventType> EventType;
	public readonly Sync<EventState> ToggleEvent;
	public readonly Sync<EventState> OnEvent;
	public readonly Sync<EventState> OffEvent;
	public readonly Sync<bool> AcceptOutOfSightTouch;
	public readonly Sync<bool> AcceptPhysicalTouch;
	public readonly Sync<bool> AcceptRemoteTouch;
	public readonly Sync<VibratePreset> Vibrate;
	public readonly Sync<bool> EditModeOnly;
	public readonly Sync<ActiveUserHandling> ActiveUserFilter;

	[OldName("ActiveUserRootOnly")]
	[NonPersistent]
	protected readonly Sync<bool> __legacyActiveUserRootOnly;

	// Defaults toggle on touch begin, accept physical and remote touch, and vibrate briefly.
	protected override void OnAwake()
	{
		ToggleEvent.Value = EventState.Begin;
		EventType.Value = TouchEventType.Touch;
		AcceptPhysicalTouch.Value = true;
		AcceptRemoteTouch.Value = true;
		Vibrate.Value = VibratePreset.Short;
	}

	public bool CanTouchOutOfSight => AcceptOutOfSightTouch;

	public bool AcceptsExistingTouch => false;

	// The touch source is not consulted; only edit mode and the active user filter decide.
	public bool CanTouchInteract(TouchSource touchSource)
	{
		if (EditModeOnly.Value && !LocalUser.EditMode)
		{
			return false;
		}

		if (!GrabbableActiveUserHandlingExtension.CanGrab(ActiveUserFilter.Value, Slot))
		{
			return false;
		}

		return true;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		if (!CanTouchInteract(eventInfo.source))
		{
			return;
		}
		switch (eventInfo.type)
		{
			case TouchType.Physical:
				if (!AcceptPhysicalTouch)
				{
					return;
				}

				break;
			case TouchType.Remote:
				if (!AcceptRemoteTouch)
				{
					return;
				}

				break;
			// Touch types other than physical and remote are rejected with a warning.
			default:
				Debug.Warning("Unknown touch type: " + eventInfo.type);
				return;
		}

		// The three rules run in order and later ones win. With ToggleEvent and OffEvent both
		// Begin, a false state becomes true, then false.
		bool state = this.State.Value;
		if (ToggleEvent.Value != EventState.None && eventInfo.GetEventState(EventType) == ToggleEvent.Value)
		{
			State.Value = !State.Value;
		}

		if (OnEvent.Value != EventState.None && eventInfo.GetEventState(EventType) == OnEvent.Value)
		{
			State.Value = true;
		}

		if (OffEvent.Value != EventState.None && eventInfo.GetEventState(EventType) == OffEvent.Value)
		{
			State.Value = false;
		}

		// The check is against the state from before all the rules, so the example above gives no
		// vibration.
		if (State.Value != state)
		{
			eventInfo.source?.Slot.TryVibrate(Vibrate);
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);

		// A set legacy flag maps to ActiveUserWhenPresent. The old field itself is not persisted
		// again.
		if (__legacyActiveUserRootOnly.Value)
		{
			RunSynchronously(() => ActiveUserFilter.Value = ActiveUserHandling.ActiveUserWhenPresent);
		}
	}
}
