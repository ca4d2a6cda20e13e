/*
 * Reports whether users are inside this collider, driven by contacts with the local user's
 * character controller. Each client adds or removes only its own LocalUser in the synced bag, so
 * the bag gathers all users across clients. OnChanges drops refs to users that no longer exist and
 * refreshes the any-user flag and the count.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

#nullable enable

namespace FenrefenEngine;

[Category(new string[] { "Physics/Utility" })]
public class ColliderUserTracker : CollisionListenerComponent
{
	public readonly RawOutput<bool> IsLocalUserInside;

	public readonly RawOutput<bool> IsAnyUserInside;

	public readonly RawOutput<int> NumberOfUsersInside;

	protected readonly SyncBag<UserRef> _usersInside;

	private CharacterController? _localCollision;

	private ICollider? _localCollider;

	protected override void OnChanges()
	{
		_usersInside.RemoveAll((UserRef u) => u.Target == null);
		IsAnyUserInside.Value = _usersInside.Count > 0;
		NumberOfUsersInside.Value = _usersInside.Count;
	}

	protected override void OnDispose()
	{
		_localCollision = null;
		base.OnDispose();
	}

	protected override void OnContactStart(ICollider collider, ICollider other)
	{
		// Only a character controller under the local user counts, so each client reports just its
		// own user.
		if (other.ColliderOwner is not CharacterController characterController || !other.Slot.IsUnderLocalUser)
		{
			return;
		}
		// The bag gets the local user once, even when several contacts start.
		if (!_usersInside.Any((KeyValuePair<RefID, UserRef> u) => u.Value.Target == LocalUser))
		{
			_usersInside.Add().Target = LocalUser;
		}
		IsLocalUserInside.Value = true;
		_localCollision = characterController;
		_localCollider = collider;
	}

	protected override void OnContactEnd(ICollider collider, ICollider other)
	{
		// Only the end of the contact that started last counts, so touching the next shape before
		// leaving the previous one keeps the local user inside.
		if (other?.ColliderOwner != _localCollision || collider != _localCollider)
		{
			return;
		}
		_localCollision = null;
		// Removal waits until after the physics update: if a new contact start sets
		// _localCollision again in the meantime, the user stays inside.
		Physics.SchedulePostUpdateAction(this, delegate
		{
			if (_localCollision == null)
			{
				_usersInside.RemoveAll((UserRef u) => u.Target == LocalUser);
				IsLocalUserInside.Value = false;
			}
		});
	}

	public override void OnUserLeft(User user)
	{
		// Only the authority removes departed users from the shared bag.
		if (World.IsAuthority)
		{
			_usersInside.RemoveAll((UserRef u) => u.Target == user);
		}
	}
}
