/*
 * Plays a sound where a button is pressed, released, hovered into or left, using a separate synced
 * clip list for each of those four events. Every handler passes its list to PlayClip, which
 * forwards it with the event's global point to the inherited PlayAtPoint. Pressing and HoverStay
 * are empty, so holding or resting on a button adds no further sound.
 */
using System;
using Elements.Core;
using Elements.Assets;
using Elements.Quantity;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Media" })]
public class ButtonAudioClipPlayer : RandomAudioClipPlayerBase, IButtonPressReceiver, IButtonHoverReceiver
{
	public SyncList<ClipData> PressedClips;

	public SyncList<ClipData> ReleasedClips;

	public SyncList<ClipData> HoverEnterClips;

	public SyncList<ClipData> HoverLeaveClips;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		PlayClip(button, eventData, PressedClips);
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
		PlayClip(button, eventData, ReleasedClips);
	}

	public void HoverEnter(IButton button, ButtonEventData eventData)
	{
		PlayClip(button, eventData, HoverEnterClips);
	}

	public void HoverLeave(IButton button, ButtonEventData eventData)
	{
		PlayClip(button, eventData, HoverLeaveClips);
	}

	public void HoverStay(IButton button, ButtonEventData eventData)
	{
	}

	// The button argument is unused; only the chosen list and eventData.globalPoint are passed on.
	private void PlayClip(IButton button, ButtonEventData eventData, SyncList<RandomAudioClipPlayerBase.ClipData> clips)
	{
		PlayAtPoint(clips, eventData.globalPoint);
	}

	// Base runs first so the inherited members exist before the four lists are created, and each
	// list starts empty.
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		PressedClips = new SyncList<RandomAudioClipPlayerBase.ClipData>();
		ReleasedClips = new SyncList<RandomAudioClipPlayerBase.ClipData>();
		HoverEnterClips = new SyncList<RandomAudioClipPlayerBase.ClipData>();
		HoverLeaveClips = new SyncList<RandomAudioClipPlayerBase.ClipData>();
	}

	// Slots 0–8 are inherited members and 9–12 are this class's lists, so adding or reordering a
	// member changes what an index returns; any other index throws ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ParentUnder, 
			4 => MinDistance, 
			5 => MaxDistance, 
			6 => RolloffMode, 
			7 => DopplerLevel, 
			8 => IgnoreAudioEffects, 
			9 => PressedClips, 
			10 => ReleasedClips, 
			11 => HoverEnterClips, 
			12 => HoverLeaveClips, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static ButtonAudioClipPlayer __New()
	{
		return new ButtonAudioClipPlayer();
	}
}
