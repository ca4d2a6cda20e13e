/*
 * Plays or pauses a referenced SyncPlayback as a touch source hovers over or touches this
 * component. OnTouch treats the chosen trigger as active while its state is Begin or Stay. It
 * starts playback when active and stopped, and pauses when inactive and playing.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Media/Utility" })]
public class HoverPlayback : Component, ITouchable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public enum PlayTrigger
	{
		Hover,
		Touch
	}

	public SyncRef<SyncPlayback> Target;

	public Sync<PlayTrigger> Trigger;

	public Sync<bool> FromBeginning;

	public Sync<bool> Loop;

	protected override void OnAwake()
	{
		Trigger.Value = PlayTrigger.Hover;
	}

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => false;

	public bool CanTouchInteract(TouchSource touchSource)
	{
		return true;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		if (Target.Target == null)
		{
			return;
		}
		// Hover mode reads only the hover state, and Touch mode reads only the touch state.
		bool isTriggered = ((!(Trigger == PlayTrigger.Hover)) ? (eventInfo.touch == EventState.Begin || eventInfo.touch == EventState.Stay) : (eventInfo.hover == EventState.Begin || eventInfo.hover == EventState.Stay));
		if (isTriggered && !Target.Target.IsPlaying)
		{
			Play();
		}
		if (!isTriggered && Target.Target.IsPlaying)
		{
			Target.Target.Pause();
		}
	}

	private void Play()
	{
		// Loop is copied at every start, so a change takes effect on the next play.
		Target.Target.Loop = Loop;
		// Playback restarts from the beginning when FromBeginning is set or the position is at the
		// end (normalized about 1). Otherwise it resumes from where it was paused.
		if (FromBeginning.Value || MathX.Approximately(Target.Target.NormalizedPosition, 1f))
		{
			Target.Target.Play();
		}
		else
		{
			Target.Target.Resume();
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new SyncRef<SyncPlayback>();
		Trigger = new Sync<PlayTrigger>();
		FromBeginning = new Sync<bool>();
		Loop = new Sync<bool>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Target, 
			4 => Trigger, 
			5 => FromBeginning, 
			6 => Loop, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static HoverPlayback __New()
	{
		return new HoverPlayback();
	}
}
