/*
 * Drives a referenced playable from button events: hover enter, hover leave, press and release
 * each read their own synced PlaybackAction and hand it to DoAction. HoverStay and Pressing do
 * nothing, and without a Playback target every event is ignored. A fresh component toggles between
 * pausing and resuming on press by default.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Media" })]
public class ButtonPlaybackAction : Component, IButtonPressReceiver, IButtonHoverReceiver
{
	public SyncRef<IPlayable> Playback;

	public Sync<PlaybackAction> OnHover;

	public Sync<PlaybackAction> OnLeave;

	public Sync<PlaybackAction> OnPress;

	public Sync<PlaybackAction> OnRelease;

	protected override void OnAwake()
	{
		base.OnAwake();
		OnPress.Value = PlaybackAction.ToggleResumePause;
	}

	// Play, Resume, Pause and Stop map straight onto the target, while the two toggles read
	// IsPlaying first; any other action value does nothing.
	private void DoAction(PlaybackAction action)
	{
		IPlayable target = Playback.Target;
		if (target == null)
		{
			return;
		}
		switch (action)
		{
		case PlaybackAction.Play:
			target.Play();
			break;
		case PlaybackAction.Resume:
			target.Resume();
			break;
		case PlaybackAction.Pause:
			target.Pause();
			break;
		case PlaybackAction.Stop:
			target.Stop();
			break;
		// Example: while playing, a press calls Stop and the next press calls Play.
		case PlaybackAction.TogglePlayStop:
			if (target.IsPlaying)
			{
				target.Stop();
			}
			else
			{
				target.Play();
			}
			break;
		// Unlike TogglePlayStop this calls Pause instead of Stop, so the following press calls
		// Resume rather than Play.
		case PlaybackAction.ToggleResumePause:
			if (target.IsPlaying)
			{
				target.Pause();
			}
			else
			{
				target.Resume();
			}
			break;
		}
	}

	public void HoverEnter(IButton button, ButtonEventData eventData)
	{
		DoAction(OnHover);
	}

	public void HoverLeave(IButton button, ButtonEventData eventData)
	{
		DoAction(OnLeave);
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
		OnHover = new Sync<PlaybackAction>();
		OnLeave = new Sync<PlaybackAction>();
		OnPress = new Sync<PlaybackAction>();
		OnRelease = new Sync<PlaybackAction>();
	}

	// Slots 3–7 follow the base slots 0–2; any other index throws ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Playback, 
			4 => OnHover, 
			5 => OnLeave, 
			6 => OnPress, 
			7 => OnRelease, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static ButtonPlaybackAction __New()
	{
		return new ButtonPlaybackAction();
	}
}
