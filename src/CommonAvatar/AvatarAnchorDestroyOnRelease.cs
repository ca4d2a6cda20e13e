/*
 * Destroys a slot when an avatar is released from an anchor, and ignores the anchored and stay
 * events.
 */
using System.Numerics;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Anchors")]
public class AvatarAnchorDestroyOnRelease : Component, IAvatarAnchorEventReceiver
{
	public readonly SyncRef<Slot> DestroyRoot;

	public void OnAnchored(AvatarAnchor anchor, User user)
	{
	}

	public void OnAnchorStay(AvatarAnchor anchor, User user)
	{
	}

	public void OnReleased(AvatarAnchor anchor, User user)
	{
		(DestroyRoot.Target ?? anchor.Slot).Destroy();
	}
}
