using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A touchable that hands every touch event it gets to a delegate (with itself as the touched
/// touchable), so a component elsewhere can react to touches of this slot.
/// </summary>
[Category("Transform/Interaction")]
public class TouchEventRelay : Component, ITouchable
{
	public readonly SyncDelegate<TouchEvent> Touched;

	public readonly Sync<bool> AcceptOutOfSightTouch;

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => AcceptOutOfSightTouch.Value;

	public bool CanTouchInteract(TouchSource source)
	{
		return Enabled && Slot.IsActive;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		Touched.Target?.Invoke(this, in eventInfo);
	}
}
