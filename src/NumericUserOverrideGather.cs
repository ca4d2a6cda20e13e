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
		// Joining and leaving change which users are counted, so the results must be recomputed.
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
		// Min starts at the largest value and Max at the smallest, so the first counted value
		// replaces both. If no user is counted, they keep these extremes.
		T val = Coder<T>.MaxValue;
		T val2 = Coder<T>.MinValue;
		T val3 = Coder<T>.Default;
		int num = 0;
		foreach (User allUser in World.AllUsers)
		{
			// A user is skipped only when ExcludeHeadless is set and the user is both the host and
			// headless.
			if (!ExcludeHeadless || !allUser.IsHost || allUser.HeadDevice != HeadOutputDevice.Headless)
			{
				// cache is false so that gathering over all users does not replace the cached
				// override of the local user.
				ValueOverrideBase<T>.Override overrideForUser = GetOverrideForUser(allUser, cache: false);
				T val4 = ((overrideForUser != null) ? overrideForUser.Value.Value : Default.Value);
				val = Coder<T>.Min(val, val4);
				val2 = Coder<T>.Max(val2, val4);
				val3 = Coder<T>.Add(val3, val4);
				num++;
			}
		}
		T value = Coder<T>.Default;
		if (num > 0)
		{
			// The average is the sum divided by the count, with the count built as Identity scaled
			// by num. For example, values 2, 4 and 6 give 12 / 3 = 4.
			value = Coder<T>.Div(val3, Coder<T>.Scale(Coder<T>.Identity, num));
		}
		Min.Value = val;
		Max.Value = val2;
		Sum.Value = val3;
		Average.Value = value;
	}
}
