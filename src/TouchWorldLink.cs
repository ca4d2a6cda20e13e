/*
 * Opens a world link when touched, by default only through remote touch; physical and out-of-sight
 * touches stay off until enabled.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("World")]
public class TouchWorldLink : Component, ITouchable
{
	public readonly Sync<bool> AcceptPhysicalTouch;

	public readonly Sync<bool> AcceptRemoteTouch;

	public readonly Sync<bool> AcceptOutOfSightTouch;

	public readonly Sync<VibratePreset> Vibrate;

	public readonly SyncTime LastOpened;

	public readonly SyncRef<WorldLink> WorldLink;

	public bool CanTouchOutOfSight => AcceptOutOfSightTouch;

	public bool AcceptsExistingTouch => false;

	protected override void OnAwake()
	{
		base.OnAwake();
		AcceptPhysicalTouch.Value = false;
		AcceptRemoteTouch.Value = true;
		AcceptOutOfSightTouch.Value = false;
	}

	public bool CanTouchInteract(TouchSource source)
	{
		return true;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		if (eventInfo.type == TouchType.Physical && !AcceptPhysicalTouch)
		{
			return;
		}
		if (eventInfo.type == TouchType.Remote && !AcceptRemoteTouch)
		{
			return;
		}
		EventState? touch = eventInfo.touch;
		EventState valueOrDefault = touch.GetValueOrDefault();
		if (touch.HasValue)
		{
			switch (valueOrDefault)
			{
			case EventState.Begin:
				{
					WorldLink value = WorldLink.Target;
					// Falls back to a WorldLink on this same slot when no target is set; with
					// neither, the touch does nothing.
					value = value ?? Slot.GetComponent<WorldLink>();
					// The time stamp and haptic feedback happen only when OpenLink reports
					// success; End and a missing touch state are ignored.
					if (value != null && value.OpenLink())
					{
						LastOpened.SetNow();
						HapticHelper.TryVibrate(eventInfo.source.Slot, Vibrate);
					}
					break;
				}
			case EventState.End:
				break;
			}
		}
	}
}
