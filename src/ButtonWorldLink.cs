/*
 * Opens a referenced world link when its button is pressed and records the time of each successful
 * open in the synced LastOpened. Pressing and Released do nothing.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions" })]
public class ButtonWorldLink : Component, IButtonPressReceiver
{
	public SyncTime LastOpened;

	public SyncRef<WorldLink> WorldLink;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		// A missing target is skipped, and LastOpened changes only when OpenLink returns true, so
		// a failed open keeps the previous time.
		WorldLink target = WorldLink.Target;
		if (target != null && target.OpenLink(null))
		{
			LastOpened.SetNow();
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		LastOpened = new SyncTime();
		WorldLink = new SyncRef<WorldLink>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => LastOpened, 
			4 => WorldLink, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static ButtonWorldLink __New()
	{
		return new ButtonWorldLink();
	}
}
