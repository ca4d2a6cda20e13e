/*
 * Publishes the minimum, maximum, sum and average of a per-user overridden value across the
 * world's users, counting the shared default for users without an override. Joins and leaves mark
 * the component dirty so OnChanges rescans World.AllUsers after the inherited OnChanges runs. Only
 * types whose coder supports add/sub, min/max and division are valid.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class NumericUserOverrideGather<T> : ValueUserOverride<T>
{
	public readonly RawOutput<T> Min;

	public readonly RawOutput<T> Max;

	public readonly RawOutput<T> Sum;

	public readonly RawOutput<T> Average;

	public readonly Sync<bool> ExcludeHeadless;

	public static bool IsValidGenericType
	{
		get
		{
			if (Coder<T>.SupportsAddSub && Coder<T>.SupportsMinMax)
			{
				return Coder<T>.SupportsDiv;
			}
			return false;
		}
	}

	public override void OnUserJoined(User user)
	{
		base.OnUserJoined(user);
		MarkChangeDirty();
	}

	public override void OnUserLeft(User user)
	{
		base.OnUserLeft(user);
		MarkChangeDirty();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Min and max start at opposite extremes so the first counted value replaces both.
		T minValue = Coder<T>.MaxValue;
		T maxValue = Coder<T>.MinValue;
		T total = Coder<T>.Default;
		int userCount = 0;
		foreach (User worldUser in World.AllUsers)
		{
			// A user is skipped only when ExcludeHeadless is on and the user is both the host and
			// on a headless device; other headless users still count.
			if (!ExcludeHeadless || !worldUser.IsHost || worldUser.HeadDevice != HeadOutputDevice.Headless)
			{
				// The cache is bypassed so scanning every user does not overwrite the single
				// cached override.
				ValueOverrideBase<T>.Override overrideForUser = GetOverrideForUser(worldUser, cache: false);
				T userValue = ((overrideForUser != null) ? overrideForUser.Value.Value : Default.Value);
				minValue = Coder<T>.Min(minValue, userValue);
				maxValue = Coder<T>.Max(maxValue, userValue);
				total = Coder<T>.Add(total, userValue);
				userCount++;
			}
		}
		// With no counted users the average stays at the default instead of dividing by zero,
		// while Min and Max keep their extreme start values.
		T value = Coder<T>.Default;
		if (userCount > 0)
		{
			// The average is the sum divided by the count, with the count built as Identity scaled
			// by userCount. For example, values 2, 4 and 6 give 12 / 3 = 4.
			value = Coder<T>.Div(total, Coder<T>.Scale(Coder<T>.Identity, userCount));
		}
		Min.Value = minValue;
		Max.Value = maxValue;
		Sum.Value = total;
		Average.Value = value;
	}
}
