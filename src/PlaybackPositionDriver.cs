/*
 * Drives a float field from a playable's position each update, either normalized or absolute. When
 * WriteBack is on, a value set on the driven field through the set hook is passed on to the
 * playable.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Media/Utility")]
public class PlaybackPositionDriver : Component
{
	public readonly FieldDrive<float> Target;

	public readonly SyncRef<IPlayable> Source;

	public readonly Sync<bool> UseNormalizedPosition;

	public readonly Sync<bool> WriteBack;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Normalized position is the default.
		UseNormalizedPosition.Value = true;
		Target.SetupValueSetHook(delegate(IField<float> field, float value)
		{
			if (WriteBack.Value && Source.Target != null)
			{
				// Skips write-back for a ConflictingSyncElement source whose DirectAccessOnly is
				// anything but false.
				if (Source.Target is ConflictingSyncElement { DirectAccessOnly: not false })
				{
					return;
				}
				if (UseNormalizedPosition)
				{
					Source.Target.NormalizedPosition = value;
				}
				else
				{
					Source.Target.Position = value;
				}
				// Also stores the value in the driven field itself.
				Target.Target.Value = value;
			}
		});
	}

	protected override void OnCommonUpdate()
	{
		if (!Target.IsLinkValid)
		{
			return;
		}
		if (UseNormalizedPosition)
		{
			// A missing source drives 0.
			Target.Target.Value = Source.Target?.NormalizedPosition ?? 0f;
		}
		else
		{
			Target.Target.Value = Source.Target?.Position ?? 0f;
		}
	}
}
