/*
 * Each update makes the driven playback follow the source playable. It resumes or pauses to match
 * the source, then copies position scaled by PositionRate plus PositionOffset, the loop flag, and
 * speed scaled by the rate.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Media/Utility")]
public class PlaybackSynchronizer : Component
{
	public readonly DriveRef<SyncPlayback> Target;

	public readonly SyncRef<IPlayable> Source;

	public readonly Sync<bool> UseNormalizedPosition;

	public readonly Sync<float> PositionOffset;

	public readonly Sync<float> PositionRate;

	protected override void OnAwake()
	{
		base.OnAwake();
		// A rate of 1 follows the source one to one.
		PositionRate.Value = 1f;
	}

	protected override void OnCommonUpdate()
	{
		if (Target.IsLinkValid)
		{
			if (Source.Target?.IsPlaying == true)
			{
				if (!Target.Target.IsPlaying)
				{
					Target.Target.Resume();
				}
			}
			else if (Target.Target.IsPlaying)
			{
				Target.Target.Pause();
			}
			if (UseNormalizedPosition)
			{
				// Example: source at 0.4, rate 2 and offset 0.1 give 0.9. With no source, only the
				// offset remains.
				Target.Target.NormalizedPosition = (Source.Target?.NormalizedPosition ?? 0f) * PositionRate.Value + PositionOffset.Value;
			}
			else
			{
				Target.Target.Position = (Source.Target?.Position ?? 0f) * PositionRate.Value + PositionOffset.Value;
			}
			Target.Target.Loop = Source.Target?.Loop ?? false;
			// Without a source, speed falls back to 1 times the rate.
			Target.Target.Speed = (Source.Target?.Speed ?? 1f) * PositionRate.Value;
		}
	}
}
