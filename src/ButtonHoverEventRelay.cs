/*
 * Passes hover enter, stay and leave events from a button to the IButtonHoverReceiver components
 * on the Target slot, skipping disabled ones. The _handlingEvent flag stops re-entry, so
 * forwarding that leads back into this relay returns instead of recursing.
 */
namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonHoverEventRelay : Component, IButtonHoverReceiver
{
	public readonly SyncRef<Slot> Target;

	/// <summary>
	/// This flag is true only while one forwarding pass runs.
	/// </summary>
	private bool _handlingEvent;

	public void HoverEnter(IButton button, ButtonEventData eventData)
	{
		if (Target.Target == null || _handlingEvent)
		{
			return;
		}
		try
		{
			_handlingEvent = true;
			Target.Target.ForeachComponent(delegate(IButtonHoverReceiver r)
			{
				r.HoverEnter(button, eventData);
			}, excludeDisabled: true);
		}
		finally
		{
			// Clearing the flag in finally means a receiver that throws cannot block later events.
			_handlingEvent = false;
		}
	}

	public void HoverStay(IButton button, ButtonEventData eventData)
	{
		if (Target.Target == null || _handlingEvent)
		{
			return;
		}
		try
		{
			_handlingEvent = true;
			Target.Target.ForeachComponent(delegate(IButtonHoverReceiver r)
			{
				r.HoverStay(button, eventData);
			}, excludeDisabled: true);
		}
		finally
		{
			_handlingEvent = false;
		}
	}

	public void HoverLeave(IButton button, ButtonEventData eventData)
	{
		if (Target.Target == null || _handlingEvent)
		{
			return;
		}
		try
		{
			_handlingEvent = true;
			Target.Target.ForeachComponent(delegate(IButtonHoverReceiver r)
			{
				r.HoverLeave(button, eventData);
			}, excludeDisabled: true);
		}
		finally
		{
			_handlingEvent = false;
		}
	}
}
