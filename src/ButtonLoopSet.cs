/*
 * Changes the Loop flag of a referenced playable when its button is pressed or released. Pressed
 * and Released each pass their own synced option to DoAction, which does nothing without a target;
 * Pressing and the hover handlers are empty. OnAwake makes a press toggle looping by default.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Media" })]
public class ButtonLoopSet : Component, IButtonPressReceiver, IButtonHoverReceiver
{
	public SyncRef<IPlayable> Playback;

	public Sync<LoopSetOptions> OnPress;

	public Sync<LoopSetOptions> OnRelease;

	protected override void OnAwake()
	{
		base.OnAwake();
		OnPress.Value = LoopSetOptions.ToggleLoop;
	}

	// Only the three listed options change Loop; any other value leaves the target untouched.
	// Example: with Loop false, ToggleLoop sets it true and the next press sets it back to false.
	private void DoAction(LoopSetOptions action)
	{
		IPlayable target = Playback.Target;
		if (target == null)
		{
			return;
		}
		switch (action)
		{
		case LoopSetOptions.ToggleLoop:
			target.Loop = !target.Loop;
			break;
		case LoopSetOptions.EnableLoop:
			target.Loop = true;
			break;
		case LoopSetOptions.DisableLoop:
			target.Loop = false;
			break;
		}
	}

	public void HoverEnter(IButton button, ButtonEventData eventData)
	{
	}

	public void HoverLeave(IButton button, ButtonEventData eventData)
	{
	}

	public void HoverStay(IButton button, ButtonEventData eventData)
	{
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		DoAction(OnPress);
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
		DoAction(OnRelease);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Playback = new SyncRef<IPlayable>();
		OnPress = new Sync<LoopSetOptions>();
		OnRelease = new Sync<LoopSetOptions>();
	}

	// Slots 3–5 follow the base slots 0–2; any other index throws ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Playback, 
			4 => OnPress, 
			5 => OnRelease, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static ButtonLoopSet __New()
	{
		return new ButtonLoopSet();
	}
}
