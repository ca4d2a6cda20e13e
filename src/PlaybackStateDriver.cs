/*
 * Each update derives four flags from the referenced playable and writes each one only to a driven
 * field that is linked.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Media/Utility")]
public class PlaybackStateDriver : Component
{
	public readonly SyncRef<IPlayable> Source;

	public readonly FieldDrive<bool> IsPlaying;

	public readonly FieldDrive<bool> IsNotPlaying;

	public readonly FieldDrive<bool> IsPaused;

	public readonly FieldDrive<bool> IsStopped;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		IPlayable target = Source.Target;
		bool isPlaying = target?.IsPlaying == true;
		if (IsPlaying.IsLinkValid)
		{
			IsPlaying.Target.Value = isPlaying;
		}
		if (IsNotPlaying.IsLinkValid)
		{
			IsNotPlaying.Target.Value = !isPlaying;
		}
		// A position within 1e-6 of zero counts as the start, and a missing source counts as at
		// the start. So normalized 0.5 while not playing reads as paused, and 0 reads as stopped.
		bool atStart = MathX.Approximately(target?.NormalizedPosition ?? 0f, 0f, 1E-06f);
		if (IsPaused.IsLinkValid)
		{
			IsPaused.Target.Value = !isPlaying && !atStart;
		}
		if (IsStopped.IsLinkValid)
		{
			IsStopped.Target.Value = !isPlaying && atStart;
		}
	}
}
