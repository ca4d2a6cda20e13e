/*
 * Seeks a referenced playable from button presses: Pressed always calls Seek with the event data,
 * and Pressing calls it again on each call only while Continuous is true. OnAwake makes Continuous
 * true by default, and Released does nothing.
 */
using System;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Media" })]
public partial class ButtonPlaybackSeeker : Component, IButtonPressReceiver
{
	public SyncRef<IPlayable> Playback;

	public Sync<bool> Vertical;

	[OldName("Continous")]
	public Sync<bool> Continuous;

	protected override void OnAwake()
	{
		base.OnAwake();
		Continuous.Value = true;
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		Seek(eventData);
	}

	// With Continuous false only Pressed seeks, so holding the button seeks just once.
	public void Pressing(IButton button, ButtonEventData eventData)
	{
		if (Continuous.Value)
		{
			Seek(eventData);
		}
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Playback = new SyncRef<IPlayable>();
		Vertical = new Sync<bool>();
		Continuous = new Sync<bool>();
	}

	// Slots 3–5 follow the base slots 0–2; any other index throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Playback, 
			4 => Vertical, 
			5 => Continuous, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static ButtonPlaybackSeeker __New()
	{
		return new ButtonPlaybackSeeker();
	}
}
