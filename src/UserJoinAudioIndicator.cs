/*
 * Plays a randomly chosen one-shot clip on this slot when a user joins or leaves. Only the
 * authority plays it, never for its own user, using the Volume and Spatialize settings.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Users")]
public class UserJoinAudioIndicator : Component
{
	public readonly SyncList<AssetRef<AudioClip>> JoinedClips;

	public readonly SyncList<AssetRef<AudioClip>> LeftClips;

	public readonly Sync<bool> Spatialize;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Volume;

	protected override void OnAwake()
	{
		Spatialize.Value = false;
		Volume.Value = 1f;
	}

	public override void OnUserJoined(User user)
	{
		// Returns on non-authority peers, on the authority's own join, and when no clips are
		// configured.
		if ((base.World.IsAuthority && user == LocalUser) || !base.World.IsAuthority || JoinedClips.Count == 0)
		{
			return;
		}
		AssetRef<AudioClip> audioClip = JoinedClips[RandomX.Range(0, JoinedClips.Count)];
		// A null entry in the list plays nothing for that event rather than picking again.
		if (audioClip != null)
		{
			SlotAssets.PlayOneShot(base.Slot, audioClip.Target, Volume, Spatialize, null, 1f, true, AudioDistanceSpace.Local, false);
		}
	}

	public override void OnUserLeft(User user)
	{
		// Same filter as joining: authority only, not for its own user, and only when clips exist.
		if ((base.World.IsAuthority && user == LocalUser) || !base.World.IsAuthority || LeftClips.Count == 0)
		{
			return;
		}
		AssetRef<AudioClip> audioClip = LeftClips[RandomX.Range(0, LeftClips.Count)];
		if (audioClip != null)
		{
			SlotAssets.PlayOneShot(base.Slot, audioClip.Target, Volume, Spatialize, null, 1f, true, AudioDistanceSpace.Local, false);
		}
	}
}
