using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Something that touches touchables: a finger, a laser, a pointer. Each update (on the machine of
/// the user it belongs to) it finds what it points at and sends that touchable hover and touch
/// events: Begin when they start, Stay while they last, End when they stop or the source moves to
/// another touchable. A touch held while moving onto a new touchable only reaches it when the
/// touchable accepts an existing touch; otherwise the touch has to be released first.
/// </summary>
public abstract class TouchSource : Component
{
	/// <summary>
	/// Degrees from the tip's direction beyond which a touch point is out of sight: touchables that
	/// can't be touched out of sight ignore the source there.
	/// </summary>
	public readonly Sync<float> OutOfSightAngle;

	private bool? _safeTouchSource;

	private ITouchable _hovered;

	private bool _touchingHovered;

	private bool _touchHeld;

	public abstract float3 TipPosition { get; }

	public abstract float3 TipDirection { get; }

	public abstract TouchType TouchType { get; }

	/// <summary>
	/// A press forced by the local user's input (a laser click), whatever the touchable reports.
	/// </summary>
	public bool LocalForceTouch { get; set; }

	/// <summary>
	/// Whether the source is the user's own input rather than something a world can move:
	/// touchables that act (buttons, keys) ignore sources that aren't. Unless set, sources on a
	/// user's root are safe.
	/// </summary>
	public bool SafeTouchSource
	{
		get
		{
			return _safeTouchSource ?? (Slot?.ActiveUserRoot != null);
		}
		set
		{
			_safeTouchSource = value;
		}
	}

	public ITouchable CurrentTouchable => _hovered;

	/// <summary>
	/// Whether the current touchable is being touched (pressed).
	/// </summary>
	public bool IsTouching => _touchingHovered;

	/// <summary>
	/// True while a touch event of this source is being delivered.
	/// </summary>
	public bool IsTouchEventRunning { get; private set; }

	/// <summary>
	/// The touchable the source points at, with the point on it, the touch direction, the point the
	/// source itself is at, and whether it touches (presses) it.
	/// </summary>
	protected abstract ITouchable GetTouchable(out float3 point, out float3 direction, out float3 directPoint, out bool touch);

	protected override void OnAwake()
	{
		base.OnAwake();
		OutOfSightAngle.Value = 90f;
	}

	public bool IsForceTouching(ITouchable touchable)
	{
		return LocalForceTouch && touchable != null;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (Slot.ActiveUser == null || Slot.ActiveUser == LocalUser)
		{
			UpdateTouch();
		}
	}

	/// <summary>
	/// Finds the touchable and sends this update's events.
	/// </summary>
	public void UpdateTouch()
	{
		ITouchable touchable = GetTouchable(out float3 point, out float3 direction, out float3 directPoint, out bool touch);
		if (touchable != null && (touchable.IsRemoved || !touchable.Enabled || !touchable.CanTouchInteract(this)))
		{
			touchable = null;
		}
		if (touchable != null && !touchable.CanTouchOutOfSight && IsOutOfSight(in point))
		{
			touchable = null;
		}
		bool pressStarted = touch && !_touchHeld;
		_touchHeld = touch;
		float3 tip = TipPosition;
		if (_hovered != null && _hovered != touchable)
		{
			ITouchable previous = _hovered;
			EventState touchState = _touchingHovered ? EventState.End : EventState.None;
			_hovered = null;
			_touchingHovered = false;
			if (!previous.IsRemoved)
			{
				Send(previous, EventState.End, touchState, in directPoint, in tip, in direction);
			}
		}
		if (touchable == null)
		{
			return;
		}
		EventState hover = _hovered == touchable ? EventState.Stay : EventState.Begin;
		_hovered = touchable;
		EventState touchEvent = EventState.None;
		if (touch)
		{
			if (_touchingHovered)
			{
				touchEvent = EventState.Stay;
			}
			else if (pressStarted || touchable.AcceptsExistingTouch)
			{
				touchEvent = EventState.Begin;
				_touchingHovered = true;
			}
		}
		else if (_touchingHovered)
		{
			touchEvent = EventState.End;
			_touchingHovered = false;
		}
		Send(touchable, hover, touchEvent, in point, in tip, in direction);
	}

	private bool IsOutOfSight(in float3 point)
	{
		float3 toPoint = point - TipPosition;
		float3 direction = TipDirection;
		if (toPoint.SqrMagnitude < 1e-10f || direction.SqrMagnitude < 1e-10f)
		{
			return false;
		}
		return MathX.Angle(in direction, in toPoint) > OutOfSightAngle.Value;
	}

	private void Send(ITouchable touchable, EventState hover, EventState touch, in float3 point, in float3 tip, in float3 direction)
	{
		TouchEventInfo info = new TouchEventInfo(hover, touch, in point, in tip, in direction, TouchType, this);
		IsTouchEventRunning = true;
		try
		{
			touchable.OnTouch(in info);
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception running touch event on {touchable}:\n{ex}");
		}
		finally
		{
			IsTouchEventRunning = false;
		}
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		EndTouch();
	}

	protected override void OnDestroying()
	{
		EndTouch();
		base.OnDestroying();
	}

	/// <summary>
	/// Ends the hover (and touch) of the current touchable.
	/// </summary>
	public void EndTouch()
	{
		if (_hovered == null)
		{
			return;
		}
		ITouchable previous = _hovered;
		EventState touchState = _touchingHovered ? EventState.End : EventState.None;
		_hovered = null;
		_touchingHovered = false;
		_touchHeld = false;
		if (!previous.IsRemoved)
		{
			float3 tip = TipPosition;
			float3 direction = TipDirection;
			Send(previous, EventState.End, touchState, in tip, in tip, in direction);
		}
	}
}
