/*
 * Lets each user see a different value in one driven reference field. The component keeps a bag of
 * per-user overrides. On each change it writes the local user's override into the driven field, or
 * Default when that user has none. A hook on the drive catches writes made through the field and
 * sends them into the local user's override, a new override, or Default. The extension class finds
 * or attaches this component on the field's nearest slot, and destroying the component writes
 * Default back.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class ReferenceUserOverride<T> : Component where T : class, IWorldElement
{
	private class Override : SyncObject
	{
		public readonly UserRef User;

		public readonly SyncRef<T> Value;
	}

	public readonly RefDrive<T> Target;

	public readonly SyncRef<T> Default;

	public readonly Sync<bool> CreateOverrideOnWrite;

	public readonly Sync<bool> PersistentOverrides;

	public readonly Sync<bool> ClearOnUserLeave;

	private readonly SyncBag<Override> _overrides;

	// Holds the last lookup result so the scan can be skipped when the same user is asked for
	// again. It is overwritten on every lookup, including with null.
	private Override _cachedOverride;

	// Updates the existing entry for user or appends a new one, so this path creates at most one
	// entry per user.
	public void SetOverride(User user, T target)
	{
		Override orCreateOverrideForUser = GetOverrideForUser(user);
		if (orCreateOverrideForUser == null)
		{
			orCreateOverrideForUser = _overrides.Add();
			orCreateOverrideForUser.User.Target = user;
		}
		orCreateOverrideForUser.Value.Target = target;
	}

	public void RemoveOverride(User user)
	{
		_overrides.RemoveAll((Override o) => o.User.Target == user);
	}

	protected override void OnAwake()
	{
		// Overrides start out saved. OnChanges copies this flag into the bag's NonPersistent
		// setting.
		PersistentOverrides.Value = true;
		Target.SetupReferenceHook(delegate(SyncRef<T> reference, T target)
		{
			Override @override = GetOverrideForUser(base.LocalUser);
			if (@override == null)
			{
				if (CreateOverrideOnWrite.Value)
				{
					SetOverride(base.LocalUser, target);
				}
				else
				{
					Default.Target = target;
				}
			}
			else
			{
				@override.Value.Target = target;
			}
			// After the value is recorded, the write is still applied to the field itself.
			reference.Target = target;
		});
	}

	private Override GetOverrideForUser(User user)
	{
		Override @override = null;
		// The cache is used only if its entry still exists and belongs to the same user. Otherwise
		// the bag is scanned and the first match wins.
		if (_cachedOverride != null && !_cachedOverride.IsRemoved && _cachedOverride.User.Target == user)
		{
			@override = _cachedOverride;
		}
		if (@override == null)
		{
			foreach (KeyValuePair<RefID, Override> entry in _overrides)
			{
				if (entry.Value.User.Target == user)
				{
					@override = entry.Value;
					break;
				}
			}
		}
		_cachedOverride = @override;
		return @override;
	}

	protected override void OnChanges()
	{
		if (_overrides.NonPersistent != !PersistentOverrides.Value)
		{
			_overrides.NonPersistent = !PersistentOverrides.Value;
		}
		if (!Target.IsLinkValid)
		{
			return;
		}
		Override overrideForUser = GetOverrideForUser(base.LocalUser);
		if (overrideForUser == null)
		{
			Target.Target.Value = Default.Value;
		}
		else
		{
			Target.Target.Value = overrideForUser.Value.Value;
		}
	}

	protected override void OnDestroy()
	{
		if (Target.Target != null)
		{
			Target.Target.Value = Default.Value;
		}
	}

	public override void OnUserLeft(User user)
	{
		base.OnUserLeft(user);
		if (ClearOnUserLeave)
		{
			RemoveOverride(user);
		}
	}
}
public static class ReferenceUserOverride
{
	public static ReferenceUserOverride<T> GetUserOverride<T>(this SyncRef<T> reference, bool addIfDoesntExist = false) where T : class, IWorldElement
	{
		Slot slot = reference.FindNearestParent<Slot>();
		// Matches only a component on the nearest parent slot whose drive targets this exact
		// field.
		ReferenceUserOverride<T> userOverride = slot.GetComponent((ReferenceUserOverride<T> o) => o.Target.Target == reference);
		if (userOverride == null && addIfDoesntExist)
		{
			userOverride = slot.AttachComponent<ReferenceUserOverride<T>>();
			userOverride.Target.Target = reference;
			// A new component takes the field's current value as its Default, so attaching it does
			// not change what anyone sees.
			userOverride.Default.Target = reference.Target;
		}
		return userOverride;
	}

	public static ReferenceUserOverride<T> OverrideForUser<T>(this SyncRef<T> reference, User user, T target) where T : class, IWorldElement
	{
		ReferenceUserOverride<T> userOverride = reference.GetUserOverride(addIfDoesntExist: true);
		userOverride.SetOverride(user, target);
		return userOverride;
	}

	public static void ClearUserOverrides<T>(this SyncRef<T> field) where T : class, IWorldElement
	{
		field.GetUserOverride()?.Destroy();
	}
}
