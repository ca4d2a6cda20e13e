/*
 * Keeps a world's clock. It measures each frame's time step with a stopwatch and advances world
 * time by it. It also pulls world time toward the authority's clock. SyncWorldTime records the
 * newest authority time. Update then snaps WorldTime to the estimate when the two differ by more
 * than MAX_WORLDTIME_LAG, at most once per ADJUST_COOLDOWN. RealWorldTime adds the time since the
 * last Update to WorldTime.
 */
using System;
using System.Diagnostics;
using Elements.Core;

namespace FenrefenEngine;

public class TimeController
{
	public World World { get; private set; }

	public DateTime AbsoluteWorldTime { get; private set; }

	public DateTime LocalSessionBeginTime { get; private set; }

	public DateTime LastTimeAdjustment { get; private set; }

	public double WorldTime { get; private set; }

	public float WorldTimeFloat { get; private set; }

	public double LocalWorldTime => (DateTime.UtcNow - LocalSessionBeginTime).TotalSeconds;

	/// <summary>
	/// -1 means no authority time has been received yet.
	/// </summary>
	public double LastReceivedAuthorityTime { get; private set; } = -1.0;

	public float Delta { get; private set; }

	public float InvertedDelta { get; private set; }

	public float RawDelta { get; private set; }

	public float InvertedRawDelta { get; private set; }

	public float SmoothDelta { get; private set; }

	public float InvertedSmoothDelta { get; private set; }

	public int LocalUpdateIndex { get; private set; }

	private Stopwatch _update = new Stopwatch();

	private TimeSpan _lastElapsed;

	private TimeSpan _lastDelta = TimeSpan.FromMilliseconds(10.0);

	private Stopwatch _timeSinceLastUpdate = new Stopwatch();

	/// <summary>
	/// Converts milliseconds to seconds.
	/// </summary>
	public float TimeSinceLastUpdate => (float)((double)_timeSinceLastUpdate.GetElapsedMilliseconds() * 0.001f);

	public double RealWorldTime => WorldTime + (double)TimeSinceLastUpdate;

	public static readonly double MAX_WORLDTIME_LAG = 0.5;

	public static readonly double ADJUST_COOLDOWN = 5.0;

	public double LastDSP_Time { get; private set; }

	public float TimeSinceLastDSPSync => (float)(World.Engine.AudioSystem.DSPTime - LastDSP_Time);

	public static readonly float MAX_TIMESTEP = 0.1f;

	public DateTime LastReceivedAuthorityTimeTime { get; private set; }

	public double SecondsSinceLastAuthorityTime => (DateTime.UtcNow - LastReceivedAuthorityTimeTime).TotalSeconds;

	public double EstimatedAuthorityTime => LastReceivedAuthorityTime + SecondsSinceLastAuthorityTime;

	public double EstimatedAuthorityTimeError
	{
		get
		{
			if (!(LastReceivedAuthorityTime >= 0.0))
			{
				return 0.0;
			}
			return RealWorldTime - EstimatedAuthorityTime;
		}
	}

	public TimeController(World world)
	{
		World = world;
		AbsoluteWorldTime = DateTime.UtcNow;
		LocalSessionBeginTime = DateTime.UtcNow;
		WorldTime = 0.0;
		WorldTimeFloat = 0f;
		_timeSinceLastUpdate.Start();
		_update.Start();
		_lastElapsed = _update.Elapsed;
	}

	/// <summary>
	/// Must run once per frame. A negative step reuses the previous one, which starts at 10 ms.
	/// Delta is capped at MAX_TIMESTEP: a raw 0.25 s becomes 0.1. SmoothDelta moves at most 10% per
	/// update: from 0.016 toward 0.05 it becomes 0.0176.
	/// </summary>
	public void Update()
	{
		LocalUpdateIndex++;
		TimeSpan elapsed = _update.Elapsed;
		DateTime utcNow = DateTime.UtcNow;
		TimeSpan timeSpan = elapsed - _lastElapsed;
		_lastElapsed = elapsed;
		double deltaSeconds = timeSpan.TotalSeconds;
		if (deltaSeconds < 0.0)
		{
			timeSpan = _lastDelta;
		}
		_lastDelta = timeSpan;
		RawDelta = (float)timeSpan.TotalSeconds;
		Delta = MathX.Min(RawDelta, MAX_TIMESTEP);
		if (SmoothDelta == 0f)
		{
			SmoothDelta = Delta;
		}
		else
		{
			SmoothDelta = MathX.Clamp(Delta, SmoothDelta * 0.9f, SmoothDelta * 1.1f);
		}
		InvertedDelta = 1f / Delta;
		InvertedRawDelta = 1f / RawDelta;
		InvertedSmoothDelta = 1f / SmoothDelta;
		AbsoluteWorldTime = utcNow;
		LastDSP_Time = World.Engine.AudioSystem.DSPTime;
		_timeSinceLastUpdate.Restart();
		// Uses the raw step, not the capped Delta, so long frames do not slow world time.
		WorldTime += MathX.Max(deltaSeconds, 0.0);
		if (LastReceivedAuthorityTime > 0.0)
		{
			double sinceReceived = (utcNow - LastReceivedAuthorityTimeTime).TotalSeconds;
			double estimatedAuthorityTime = LastReceivedAuthorityTime + sinceReceived;
			// With an estimated authority time of 110.7 and a WorldTime of 110.0, the 0.7 s gap
			// exceeds 0.5. WorldTime jumps to 110.7 if more than 5 s have passed since the last
			// jump.
			if (MathX.Abs(estimatedAuthorityTime - WorldTime) > MAX_WORLDTIME_LAG && (utcNow - LastTimeAdjustment).TotalSeconds > ADJUST_COOLDOWN)
			{
				WorldTime = estimatedAuthorityTime;
				LastTimeAdjustment = utcNow;
			}
		}
		WorldTimeFloat = (float)WorldTime;
	}

	/// <summary>
	/// Adds the message's age so the value matches the moment of receipt. Times older than the last
	/// one received are ignored. While the world is initializing, the clock is set directly.
	/// </summary>
	public void SyncWorldTime(double authorityWorldTime, float messageReceiveAge)
	{
		authorityWorldTime += messageReceiveAge;
		if (!(authorityWorldTime < LastReceivedAuthorityTime))
		{
			LastReceivedAuthorityTime = authorityWorldTime;
			LastReceivedAuthorityTimeTime = DateTime.UtcNow;
			if (World.State == World.WorldState.Initializing)
			{
				WorldTime = authorityWorldTime;
				AbsoluteWorldTime = LastReceivedAuthorityTimeTime;
			}
		}
	}

	/// <summary>
	/// Returns senderOffset unchanged when the local clock is more than maxError ahead of the
	/// sender. Otherwise it re-expresses the offset against local time: sender 50, offset 0.2 and
	/// local 50.1 give 0.1.
	/// </summary>
	public float AdjustTimeOffset(float senderOffset, double senderWorldTime, float maxError)
	{
		if (RealWorldTime - senderWorldTime > (double)maxError)
		{
			return senderOffset;
		}
		return (float)(senderWorldTime + (double)senderOffset - RealWorldTime);
	}
}
