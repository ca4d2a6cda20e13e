/*
 * On the world authority, fires Events and PointEvents at random intervals between MinInterval and
 * MaxInterval seconds of world time. Each firing invokes every plain event, then, if any point
 * events exist, generates one point in the slot's space. That point is converted to global space
 * and passed to all point events before the next time is chosen.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class RandomEventGenerator : Component
{
	public readonly Sync<float> MinInterval;

	public readonly Sync<float> MaxInterval;

	public readonly SyncRef<IPointGenerator> RandomPointGenerator;

	public readonly SyncList<SyncDelegate<Action>> Events;

	public readonly SyncList<SyncDelegate<Action<float3>>> PointEvents;

	/// <summary>
	/// World time at or after which the next firing happens.
	/// </summary>
	private double _nextEvent;

	protected override void OnAwake()
	{
		base.OnAwake();
		MinInterval.Value = 0.5f;
		MaxInterval.Value = 5f;
	}

	protected override void OnCommonUpdate()
	{
		// Non-authority copies never fire, so events run once per world rather than once per user.
		if (!base.World.IsAuthority || !(base.Time.WorldTime >= _nextEvent))
		{
			return;
		}
		foreach (SyncDelegate<Action> @event in Events)
		{
			@event.Target?.Invoke();
		}
		if (PointEvents.Count > 0)
		{
			// Without a generator the local origin is used, which becomes the slot's own global
			// position.
			float3 point = (RandomPointGenerator.Target?.GeneratePoint(Slot) ?? float3.Zero);
			point = Slot.LocalPointToGlobal(in point);
			foreach (SyncDelegate<Action<float3>> pointEvent in PointEvents)
			{
				pointEvent.Target?.Invoke(point);
			}
		}
		ComputeNextEvent();
	}

	protected override void OnChanges()
	{
		// Any change, including edits to the interval fields, reschedules from the current time,
		// so frequent changes can keep postponing a firing.
		ComputeNextEvent();
	}

	private void ComputeNextEvent()
	{
		// For example, at world time 10 with the defaults 0.5 and 5, the next firing lands between
		// 10.5 and 15.
		_nextEvent = base.Time.WorldTime + RandomX.Range((float)MinInterval, (float)MaxInterval);
	}
}
