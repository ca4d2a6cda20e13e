/*
 * Destroys its own slot once the referenced playable has been missing or not playing for
 * GracePeriod seconds. Only the user in CheckingUser counts time, which is the attaching user by
 * default; if that reference is empty, the world authority takes over.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class StoppedPlayableCleaner : Component
{
	public readonly SyncRef<IPlayable> Playable;

	public readonly Sync<float> GracePeriod;

	public readonly SyncRef<User> CheckingUser;

	private float _gracePeriod;

	protected override void OnAttach()
	{
		base.OnAttach();
		CheckingUser.Target = base.LocalUser;
	}

	protected override void OnCommonUpdate()
	{
		// Proceeds when the local user is the checking user, or when no checking user remains and
		// this is the authority.
		if (!(CheckingUser.Target == base.LocalUser) && (CheckingUser.Target != null || !base.World.IsAuthority))
		{
			return;
		}
		if (Playable.Target != null && Playable.Target.IsPlaying)
		{
			// Playback resets the countdown, so the grace period must elapse in one continuous
			// non-playing stretch.
			_gracePeriod = 0f;
		}
		else
		{
			// A null playable counts as stopped.
			_gracePeriod += Time.Delta;
		}
		if (_gracePeriod >= GracePeriod.Value)
		{
			Slot.Destroy();
		}
	}
}
