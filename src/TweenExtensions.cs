using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Various extension methods for tweens.
/// </summary>
public static class TweenExtensions
{
	/// <summary>
	/// Find the active tween which is animating this variable.
	/// </summary>
	public static Tween<T> GetActiveTween<T>(this IField<T> field)
	{
		// Only tweens on the field's own slot are searched; TweenTo always attaches them there.
		return field.FindNearestParent<Slot>().GetComponent<Tween<T>>((Tween<T> t) => t.Target.Target == field);
	}

	/// <summary>
	/// Clear all tweens animating this variable.
	/// </summary>
	public static int ClearTweens<T>(this IField<T> field)
	{
		int clearedCount = 0;
		Slot slot = field.FindNearestParent<Slot>();
		List<Tween<T>> list = Pool.BorrowList<Tween<T>>();
		slot.GetComponents(list);
		foreach (Tween<T> item in list)
		{
			if (item.Target.Target == field)
			{
				// The target is cleared before Destroy, so UpdateValue in OnDestroy returns early
				// and the field keeps its current value, not the end value.
				item.Target.Target = null;
				item.Destroy();
				clearedCount++;
			}
		}
		// The borrowed list must be returned to the pool after iterating.
		Pool.Return(ref list);
		return clearedCount;
	}

	/// <summary>
	/// Tween a variable from one value to another with a given duration and curve.
	/// </summary>
	public static Tween<T> TweenFromTo<T>(this IField<T> field, T from, T to, float duration, CurvePreset curve = CurvePreset.Sine, Action onDone = null, Action onDoneLocal = null)
	{
		// Old tweens are cleared before setting from; a tween destroyed later could otherwise
		// overwrite it.
		field.ClearTweens();
		field.Value = from;
		return field.TweenTo(to, duration, curve, onDone, onDoneLocal);
	}

	/// <summary>
	/// Tween a variable to a given value.
	/// </summary>
	/// <param name="field">The variable to animate.</param>
	/// <param name="from">The from value to animate from. Will set the original value to this.</param>
	/// <param name="duration">Length in seconds to tween for.</param>
	/// <param name="curve">The easing function to use for the animation.</param>
	/// <param name="onDone">A synchronized callback done on the tween owner.</param>
	/// <param name="onDoneLocal">A local only callback not synchronized.</param>
	/// <param name="onlyUnderParent">The tween will only animate if the target is under this specified parent. If the the target is moved outside the parent the tween will be stopped.</param>
	public static Tween<T> TweenFrom<T>(this IField<T> field, T from, float duration, CurvePreset curve = CurvePreset.Sine, Action onDone = null, Action onDoneLocal = null, Slot onlyUnderParent = null)
	{
		// The current value is captured before clearing tweens and becomes the destination.
		T value = field.Value;
		field.ClearTweens();
		field.Value = from;
		return field.TweenTo(value, duration, curve, onDone, onDoneLocal, onlyUnderParent);
	}

	/// <summary>
	/// Tween a variable to a given value.
	/// </summary>
	/// <param name="field">The variable to animate.</param>
	/// <param name="to">The value to animate to.</param>
	/// <param name="duration">Length in seconds to tween for.</param>
	/// <param name="curve">The easing function to use for the animation.</param>
	/// <param name="onDone">A synchronized callback done on the tween owner. You can not use closure data for this as it's evaluated on the owner's machine.</param>
	/// <param name="onDoneLocal">A local only callback not synchronized. You can use closure data for this as the callback is local to the owner.</param>
	/// <param name="onlyUnderParent">The tween will only animate if the target is under this specified parent. If the the target is moved outside the parent the tween will be stopped.</param>
	public static Tween<T> TweenTo<T>(this IField<T> field, T to, float duration, CurvePreset curve = CurvePreset.Sine, Action onDone = null, Action onDoneLocal = null, Slot onlyUnderParent = null)
	{
		Slot slot = field.FindNearestParent<Slot>();
		// A field has at most one tween: any existing ones are destroyed without jumping to their
		// end.
		field.ClearTweens();
		Tween<T> tween = slot.AttachComponent<Tween<T>>();
		tween.Target.Target = field;
		// From is read from the field's value at this moment, so callers must set the start value
		// first.
		tween.From.Value = field.Value;
		tween.To.Value = to;
		tween.Curve.Value = curve;
		tween.OnDone.Target = onDone;
		// Setting LocalCallback makes completion wait for OnDoneLocal, so only the peer with this
		// delegate finishes the tween.
		if (onDoneLocal != null)
		{
			tween.LocalCallback.Value = true;
			tween.OnDoneLocal = onDoneLocal;
		}
		// Start time comes from the slot's world clock, which is the clock Lerp later reads.
		tween.StartTime.Value = slot.Time.WorldTime;
		tween.Duration.Value = duration;
		tween.OnlyUnderParent.Target = onlyUnderParent;
		return tween;
	}

	/// <summary>
	/// Tween to a value and call a callback with a value argument.
	/// </summary>
	public static Tween<T> TweenToCallbackValue<T, A>(this IField<T> field, T to, float duration, CurvePreset curve = CurvePreset.Sine, Action<A> onDone = null, A argument = default(A))
	{
		CallbackValueArgument<A> callbackValueArgument = field.FindNearestParent<Slot>().AttachComponent<CallbackValueArgument<A>>();
		callbackValueArgument.Value.Value = argument;
		callbackValueArgument.Callback.Target = onDone;
		// The argument is stored in a synced helper component whose CallAndDestroy becomes the
		// synchronized OnDone, so no closure is needed. The onDone parameter is stored in the helper.
		return field.TweenTo(to, duration, curve, callbackValueArgument.CallAndDestroy, null);
	}

	/// <summary>
	/// Tween a value and call a callback with a reference argument.
	/// </summary>
	public static Tween<T> TweenToCallbackRef<T, A>(this IField<T> field, T to, float duration, CurvePreset curve = CurvePreset.Sine, Action<A> onDone = null, A argument = null) where A : class, IWorldElement
	{
		CallbackRefArgument<A> callbackRefArgument = field.FindNearestParent<Slot>().AttachComponent<CallbackRefArgument<A>>();
		callbackRefArgument.Reference.Target = argument;
		callbackRefArgument.Callback.Target = onDone;
		// As above, the reference argument lives in a helper component that calls back and then
		// removes itself.
		return field.TweenTo(to, duration, curve, callbackRefArgument.CallAndDestroy);
	}
}
