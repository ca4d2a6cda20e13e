using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A tween component used to animate values from one to another over a duration.
/// </summary>
[Category(new string[] { "Hidden" })]
public class Tween<T> : Component
{
	public readonly SyncRef<User> User;

	/// <summary>
	/// The target variable to animate.
	/// </summary>
	public readonly SyncRef<IField<T>> Target;

	/// <summary>
	/// The tween will only animate if the target is under this specified parent.
	/// If the the target is moved outside the parent the tween will be stopped.
	/// </summary>
	public readonly SyncRef<Slot> OnlyUnderParent;

	/// <summary>
	/// The original value before the animation started.
	/// </summary>
	public readonly Sync<T> From;

	/// <summary>
	/// The value to animate to.
	/// </summary>
	public readonly Sync<T> To;

	/// <summary>
	/// World time when the tween is started.
	/// </summary>
	public readonly Sync<double> StartTime;

	/// <summary>
	/// The length in seconds to execute the animation.
	/// </summary>
	public readonly Sync<float> Duration;

	/// <summary>
	/// The easing function to use for the animation.
	/// </summary>
	public readonly Sync<CurvePreset> Curve;

	/// <summary>
	/// Will run the callback locally without destroying the tween.
	/// This is generally not recommended outside of extensions methods as
	/// it can undo user custom values if it changes from animate to non-animated.
	/// </summary>
	public readonly Sync<bool> LocalCallback;

	/// <summary>
	/// A synchronized callback that should be run on the user who owns the animation.
	/// </summary>
	public readonly SyncDelegate<Action> OnDone;

	public Action OnDoneLocal;

	private bool _forceFinalValue;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	// Progress from 0 to 1 since StartTime, clamped. With StartTime 10, Duration 2 and WorldTime
	// 11, Lerp is 0.5.
	public float Lerp => MathX.Clamp01((float)((Time.WorldTime - (double)StartTime.Value) / (double)Duration.Value));

	protected override void OnAwake()
	{
	}

	// The stored User owns the tween; with no user set, the world authority runs it instead.
	public bool IsTweenAuthority
	{
		get
		{
			if (User.Target != null)
			{
				return User.Target.IsLocalUser;
			}
			return World.IsAuthority;
		}
	}

	protected override void OnStart()
	{
		// A tween started on an inactive slot jumps straight to its end value and is removed, so
		// the field is not left half-animated.
		if (IsTweenAuthority && !base.Slot.IsActive)
		{
			_forceFinalValue = true;
			Destroy();
		}
	}

	protected override void OnDeactivated()
	{
		if (IsTweenAuthority && !base.Slot.IsActive)
		{
			_forceFinalValue = true;
			// Destruction is deferred because this runs inside a deactivation callback.
			World.RunSynchronously(Destroy);
		}
		base.OnDeactivated();
	}

	protected override void OnDisabled()
	{
		if (IsTweenAuthority && !base.Slot.IsActive)
		{
			_forceFinalValue = true;
			World.RunSynchronously(Destroy);
		}
		base.OnDisabled();
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// The creating user becomes the owner; the tween is non-persistent, so it is never saved
		// with the world.
		User.Target = base.World.LocalUser;
		persistent.Value = false;
	}

	private void UpdateValue()
	{
		if (Target.Target == null)
		{
			return;
		}
		bool isTweenAuthority = IsTweenAuthority;
		if (!isTweenAuthority)
		{
			return;
		}
		// The parent check compares the parent of the target's slot, not the slot itself; a
		// mismatch ends the tween early and runs its callbacks.
		if (OnlyUnderParent.Target != null && OnlyUnderParent.Target != Target.Target.FindNearestParent<Slot>()?.Parent)
		{
			FinishTween();
			return;
		}
		// A forced finish writes the final eased value regardless of elapsed time.
		float progress = (_forceFinalValue ? 1f : Lerp);
		// The unclamped lerp lets overshooting curves, such as elastic or rebound, go past To.
		Target.Target.Value = Coder<T>.LerpUnclamped(From.Value, To.Value, Curve.Value.Remap(progress));
		// With a local callback, the tween finishes only once OnDoneLocal is set, so finishing
		// waits for a peer holding the local delegate.
		if (progress >= 1f && ((!LocalCallback.Value && isTweenAuthority) || (LocalCallback.Value && OnDoneLocal != null)))
		{
			FinishTween();
		}
	}

	private void FinishTween()
	{
		// Callbacks run and are cleared before Destroy, so OnDestroy and OnDispose do not run
		// them a second time.
		OnDone.Target?.Invoke();
		OnDoneLocal?.Invoke();
		OnDoneLocal = null;
		OnDone.Target = null;
		Destroy();
	}

	protected override void OnCommonUpdate()
	{
		UpdateValue();
	}

	protected override void OnDestroy()
	{
		// On destroy, the authority writes the current value one last time; with _forceFinalValue
		// set, that value is the end value.
		UpdateValue();
		OnDoneLocal?.Invoke();
		OnDoneLocal = null;
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		OnDoneLocal?.Invoke();
		OnDoneLocal = null;
	}
}
