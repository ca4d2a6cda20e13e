using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Plays a sound at the target slot (or its own) when the Current value changes as TriggerOn
/// asks: from zero to above it, or to less than it was. The volume is Volume scaled by where
/// Current stands between DriveMin and DriveMax; after a sound starts, triggers within AudioSegment
/// seconds are let pass, and a looping sound plays until the component goes.
/// </summary>
[Category(new string[] { "Media" })]
public class PlayAudioOnEvent : Component
{
	[Flags]
	public enum MatchFlags
	{
		CurrentFalseToTrue = 1,
		CurrentSmallerThanPrevious = 2
	}

	public readonly Sync<string> FriendlyName;

	public readonly Sync<Uri> Sound;

	public readonly Sync<MatchFlags> TriggerOn;

	/// <summary>
	/// Whether the sound has been played.
	/// </summary>
	public readonly Sync<bool> StartedOnce;

	public readonly Sync<float> AudioSegment;

	[DefaultValue(1f)]
	public readonly Sync<float> Volume;

	public readonly Sync<float> DriveMin;

	[DefaultValue(1f)]
	public readonly Sync<float> DriveMax;

	public readonly Sync<bool> Loop;

	public readonly SyncRef<Slot> Target;

	public readonly Sync<float> Current;

	private float _previous;

	private double _lastPlayed = double.NegativeInfinity;

	private AudioOutput _looping;

	protected override void OnChanges()
	{
		float previous = _previous;
		float current = Current.Value;
		_previous = current;
		MatchFlags trigger = TriggerOn.Value;
		bool matched = (trigger.HasFlag(MatchFlags.CurrentFalseToTrue) && previous <= 0f && current > 0f) || (trigger.HasFlag(MatchFlags.CurrentSmallerThanPrevious) && current < previous);
		if (!matched || Sound.Value == null || Time.WorldTime - _lastPlayed < AudioSegment.Value || (_looping != null && !_looping.IsRemoved))
		{
			return;
		}
		_lastPlayed = Time.WorldTime;
		StartedOnce.Value = true;
		float volume = Volume.Value * MathX.InverseLerp(DriveMin.Value, DriveMax.Value, current);
		AudioOutput output = (Target.Target ?? Slot).PlayOneShot(Slot.AttachAudioClip(Sound.Value), volume);
		((AudioClipPlayer)output.Source.Target).Loop = Loop.Value;
		_looping = Loop.Value ? output : null;
	}
}
