/*
 * Plays one weight-chosen clip from its own list, either at the slot's global position or at a
 * given point.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Media")]
public class RandomAudioClipPlayer : RandomAudioClipPlayerBase
{
	public readonly SyncList<ClipData> Clips;

	[SyncMethod(typeof(Action), new string[] { })]
	public void Play()
	{
		PlayAtPoint(base.Slot.GlobalPosition);
	}

	[SyncMethod(typeof(Action<float3>), new string[] { })]
	public void PlayAtPoint(float3 point)
	{
		PlayAtPoint(Clips, in point);
	}
}
