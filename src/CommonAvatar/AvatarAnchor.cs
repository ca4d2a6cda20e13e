using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// A seat for one user. Anchoring a user makes the anchor the current anchor of their avatar
/// manager (whose reference holds this anchor's link) and keeps the user's root at the anchor on
/// that user's machine until they are released. The event receivers under the anchor are told when
/// a user is anchored, every update they stay, and when they are released.
/// </summary>
[Category(new string[] { "Users/Common Avatar System/Anchors" })]
public class AvatarAnchor : Component, IAvatarAnchor
{
	public readonly Sync<bool> Highlight;

	public readonly SyncDelegate<AvatarAnchorUserEvent> OnUserAnchored;

	public readonly SyncDelegate<AvatarAnchorUserEvent> OnUserReleased;

	private AvatarManager _lastManager;

	private User _lastUser;

	/// <summary>
	/// The avatar manager whose current anchor this is.
	/// </summary>
	public AvatarManager AnchoredAvatarManager => ActiveLink?.FindNearestParent<AvatarManager>();

	public User AnchoredUser => AnchoredAvatarManager?.Slot.ActiveUser;

	public bool IsOccupied => AnchoredAvatarManager != null;

	bool IAvatarAnchor.Highlight
	{
		get
		{
			return Highlight.Value;
		}
		set
		{
			Highlight.Value = value;
		}
	}

	/// <summary>
	/// A free anchor takes a user who has an avatar manager and passes every user filter on the
	/// anchor.
	/// </summary>
	public bool CanAnchor(User user)
	{
		if (user == null || IsOccupied)
		{
			return false;
		}
		if (user.Root?.GetRegisteredComponent<AvatarManager>() == null)
		{
			return false;
		}
		foreach (IAvatarAnchorUserFilter filter in Slot.GetComponents<IAvatarAnchorUserFilter>())
		{
			if (filter.Enabled && !filter.CanAnchor(user))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Anchors the user here, releasing them from the anchor they were in first. Does nothing when
	/// the user can't be anchored.
	/// </summary>
	public void Anchor(User user)
	{
		if (!CanAnchor(user))
		{
			return;
		}
		AvatarManager manager = user.Root.GetRegisteredComponent<AvatarManager>();
		manager.CurrentAnchor?.Release();
		manager.SetAnchor(this);
		_lastManager = manager;
		_lastUser = user;
		PlaceUser(manager);
		ForeachReceiver(delegate(IAvatarAnchorEventReceiver r)
		{
			r.OnAnchored(this, user);
		});
		OnUserAnchored.Target?.Invoke(this, user);
	}

	/// <summary>
	/// Releases the anchored user; the user stays where the anchor put them.
	/// </summary>
	public void Release()
	{
		AvatarManager manager = AnchoredAvatarManager;
		if (manager == null)
		{
			return;
		}
		User user = AnchoredUser;
		manager.ClearAnchor(this);
		_lastManager = null;
		_lastUser = null;
		ForeachReceiver(delegate(IAvatarAnchorEventReceiver r)
		{
			r.OnReleased(this, user);
		});
		OnUserReleased.Target?.Invoke(this, user);
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		AvatarManager manager = AnchoredAvatarManager;
		if (manager == null)
		{
			// The manager let go (its user left or it was destroyed): the receivers still hear of
			// the release.
			if (_lastManager != null)
			{
				User user = _lastUser;
				_lastManager = null;
				_lastUser = null;
				ForeachReceiver(delegate(IAvatarAnchorEventReceiver r)
				{
					r.OnReleased(this, user);
				});
			}
			return;
		}
		// The user's root moves only on the machine of that user, who streams it to the others.
		if (!manager.IsUnderLocalUser)
		{
			return;
		}
		PlaceUser(manager);
		User anchoredUser = AnchoredUser;
		ForeachReceiver(delegate(IAvatarAnchorEventReceiver r)
		{
			r.OnAnchorStay(this, anchoredUser);
		});
	}

	private void PlaceUser(AvatarManager manager)
	{
		Slot userRoot = manager.Slot.ActiveUserRoot?.Slot;
		if (userRoot != null && manager.IsUnderLocalUser)
		{
			userRoot.GlobalPosition = Slot.GlobalPosition;
			userRoot.GlobalRotation = Slot.GlobalRotation;
		}
	}

	private void ForeachReceiver(System.Action<IAvatarAnchorEventReceiver> action)
	{
		List<IAvatarAnchorEventReceiver> receivers = Slot.GetComponentsInChildren<IAvatarAnchorEventReceiver>();
		foreach (IAvatarAnchorEventReceiver receiver in receivers)
		{
			action(receiver);
		}
	}

	protected override void OnDestroying()
	{
		if (IsOccupied && AnchoredAvatarManager.IsUnderLocalUser)
		{
			Release();
		}
		base.OnDestroying();
	}
}
