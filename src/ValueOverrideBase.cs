/*
 * Keeps a synced bag of per-user overrides, each pairing a user reference with a value, plus a
 * shared default for users without one. SetOverride reuses a user's existing entry or adds one,
 * and GetOverrideForUser checks a one-entry cache before scanning the bag. Overrides can be
 * dropped when their user leaves, and OnChanges keeps the bag's persistence in step with
 * PersistentOverrides.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public abstract class ValueOverrideBase<T> : Component
{
	public class Override : SyncObject
	{
		public readonly UserRef User;

		public readonly Sync<T> Value;

		protected override void OnAwake()
		{
			base.OnAwake();
			Value.Value = Coder<T>.Default;
		}
	}

	public readonly Sync<T> Default;

	public readonly Sync<bool> CreateOverrideOnWrite;

	public readonly Sync<bool> PersistentOverrides;

	public readonly Sync<bool> ClearOnUserLeave;

	protected readonly SyncBag<Override> _overrides;

	private Override _cachedOverride;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	public Override SetOverride(User user, T value)
	{
		Override overrideForUser = GetOverrideForUser(user);
		if (overrideForUser == null)
		{
			overrideForUser = _overrides.Add();
			overrideForUser.User.Target = user;
		}
		overrideForUser.Value.Value = value;
		return overrideForUser;
	}

	public void RemoveOverride(User user)
	{
		// Removes every entry for that user, duplicates included.
		_overrides.RemoveAll((Override o) => o.User.Target == user);
	}

	protected override void OnAwake()
	{
		PersistentOverrides.Value = true;
		Default.Value = Coder<T>.Default;
	}

	protected Override GetOverrideForUser(User user, bool cache = true)
	{
		Override @override = null;
		// The cached entry is used only while it is still present and belongs to the requested
		// user; otherwise the bag is scanned and the first match wins.
		if (_cachedOverride != null && !_cachedOverride.IsRemoved && _cachedOverride.User.Target == user)
		{
			@override = _cachedOverride;
		}
		if (@override == null)
		{
			foreach (KeyValuePair<RefID, Override> item in _overrides)
			{
				if (item.Value.User.Target == user)
				{
					@override = item.Value;
					break;
				}
			}
		}
		// With caching on, a miss stores null, so the next lookup scans the bag again.
		if (cache)
		{
			_cachedOverride = @override;
		}
		return @override;
	}

	public override void OnUserLeft(User user)
	{
		base.OnUserLeft(user);
		if (ClearOnUserLeave.Value)
		{
			RemoveOverride(user);
		}
	}

	protected override void OnChanges()
	{
		// The bag is non-persistent exactly when PersistentOverrides is false; NonPersistent is
		// written only on a mismatch.
		if (_overrides.NonPersistent != !PersistentOverrides.Value)
		{
			_overrides.NonPersistent = !PersistentOverrides.Value;
		}
	}
}
