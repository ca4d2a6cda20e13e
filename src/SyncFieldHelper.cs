/*
 * Extension methods that write a value through a SyncRef whose target is itself a field,
 * reference, asset reference or list. Each overload checks the SyncRef's Target and returns false
 * without writing when it is null; otherwise it assigns and returns true. The single-Uri and
 * nullable overloads convert their input and delegate to the generic field overload, so that
 * overload does their null check.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public static class SyncFieldHelper
{
	public static bool TrySetTarget(this SyncRef<IField<string>> field, LocaleString? str)
	{
		if (field.Target == null)
		{
			return false;
		}
		// A null LocaleString is replaced by its default value rather than passed through.
		field.Target.AssignLocaleString(str ?? default(LocaleString));
		return true;
	}

	public static bool TrySetTarget(this SyncRef<IField<Uri>> field, string value, UriKind kind = UriKind.RelativeOrAbsolute)
	{
		if (!Uri.TryCreate(value, kind, out var result))
		{
			// A failed parse still writes: the field receives null instead of keeping its old
			// value.
			result = null;
		}
		return field.TrySetTarget(result);
	}

	public static bool TrySetTarget<T>(this SyncRef<IField<T>> field, T? value) where T : struct
	{
		// A null input becomes default(T), so for int? a null writes 0.
		return field.TrySetTarget(value ?? default(T));
	}

	public static bool TrySetTarget<T>(this SyncRef<IField<T>> field, T value)
	{
		if (field.Target == null)
		{
			return false;
		}
		field.Target.Value = value;
		return true;
	}

	public static bool TrySetTarget<T>(this SyncRef<SyncRef<T>> reference, T target) where T : class, IWorldElement
	{
		SyncRef<T> syncRef = reference.Target;
		if (syncRef == null)
		{
			return false;
		}
		syncRef.Target = target;
		return true;
	}

	public static bool TrySetTarget(this SyncRef<UserRef> reference, User target)
	{
		UserRef userRef = reference.Target;
		if (userRef == null)
		{
			return false;
		}
		userRef.Target = target;
		return true;
	}

	public static bool TrySetTarget<A>(this SyncRef<AssetRef<A>> reference, IAssetProvider<A> asset) where A : class, IAsset
	{
		AssetRef<A> target = reference.Target;
		if (target == null)
		{
			return false;
		}
		target.Target = asset;
		return true;
	}

	public static bool TrySetTarget<T>(this SyncRef<SyncFieldList<T>> reference, IEnumerable<T> values)
	{
		SyncFieldList<T> target = reference.Target;
		if (target == null)
		{
			return false;
		}
		// The list is cleared even when values is null, so a null sequence leaves it empty.
		target.Clear();
		if (values != null)
		{
			foreach (T value in values)
			{
				target.Add(value);
			}
		}
		return true;
	}

	public static bool TrySetTarget(this SyncRef<SyncFieldList<Uri>> reference, IEnumerable<string> values, UriKind kind = UriKind.RelativeOrAbsolute)
	{
		SyncFieldList<Uri> target = reference.Target;
		if (target == null)
		{
			return false;
		}
		target.Clear();
		if (values != null)
		{
			foreach (string value in values)
			{
				Uri result;
				bool parsed = Uri.TryCreate(value, kind, out result);
				// Unparseable strings are skipped, so the list can end up shorter than the input,
				// unlike the single-Uri overload, which writes null.
				if (parsed)
				{
					target.Add(result);
				}
			}
		}
		return true;
	}
}
