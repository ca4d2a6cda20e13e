/*
 * Each update copies whether the referenced playback is playing into every linked bool target, or
 * false when no playback is referenced.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Media/Utility")]
public class IsPlayingDriver : Component
{
	public readonly SyncRef<SyncPlayback> Playback;

	public readonly SyncList<FieldDrive<bool>> Targets;

	protected override void OnCommonUpdate()
	{
		bool isPlaying = Playback.Target?.IsPlaying ?? false;
		foreach (FieldDrive<bool> targets in Targets)
		{
			if (targets.IsLinkValid)
			{
				targets.Target.Value = isPlaying;
			}
		}
	}
}
