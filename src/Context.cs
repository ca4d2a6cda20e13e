/*
 * Describes where a step of a coroutine that yields Context values should continue: on a
 * background thread, in the world, in the world after a delay, or after another coroutine or Job
 * finishes. The constructor is internal, so outside code builds values only through the static
 * factories. Equality uses the target, delay, coroutine and task.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public readonly struct Context : IEquatable<Context>
{
	public enum TargetContext : byte
	{
		Background,
		World,
		Coroutine,
		Job
	}

	public enum WorldDelay : byte
	{
		None,
		Updates,
		Seconds
	}

	public readonly TargetContext target;

	public readonly WorldDelay delay;

	public readonly IEnumerator<Context> coroutine;

	public readonly Job task;

	/// <summary>
	/// Set to true only by the WaitForToBackground overloads.
	/// </summary>
	public readonly bool continueInBackground;

	/// <summary>
	/// The unit depends on delay: an update count for Updates, seconds for Seconds, and 0 when
	/// delay is None.
	/// </summary>
	public readonly double delayLength;

	internal Context(TargetContext target, WorldDelay delay = WorldDelay.None, double delayLength = 0.0, IEnumerator<Context> coroutine = null, Job task = null, bool continueInBackground = false)
	{
		this.target = target;
		this.delay = delay;
		this.delayLength = delayLength;
		this.coroutine = coroutine;
		this.continueInBackground = continueInBackground;
		this.task = task;
	}

	public static Context ToBackground()
	{
		return new Context(TargetContext.Background);
	}

	public static Context ToWorld()
	{
		return new Context(TargetContext.World);
	}

	public static Context WaitForNextUpdate()
	{
		return new Context(TargetContext.World, WorldDelay.Updates, 1.0);
	}

	public static Context WaitForUpdates(int updates)
	{
		// The int count is stored as a double, so WaitForUpdates(3) holds 3.0, and
		// WaitForNextUpdate equals WaitForUpdates(1).
		return new Context(TargetContext.World, WorldDelay.Updates, updates);
	}

	public static Context WaitForSeconds(double seconds)
	{
		return new Context(TargetContext.World, WorldDelay.Seconds, seconds);
	}

	public static Context WaitFor(IEnumerator<Context> coroutine)
	{
		return new Context(TargetContext.Coroutine, WorldDelay.None, 0.0, coroutine);
	}

	public static Context WaitForToBackground(IEnumerator<Context> coroutine)
	{
		return new Context(TargetContext.Coroutine, WorldDelay.None, 0.0, coroutine, null, continueInBackground: true);
	}

	public static Context WaitFor(System.Threading.Tasks.Task task)
	{
		// The task is wrapped by Job.FromAsyncTask and passed to another WaitFor overload.
		return WaitFor(Job.FromAsyncTask(task));
	}

	public static Context WaitForToBackground(System.Threading.Tasks.Task task)
	{
		return WaitForToBackground(Job.FromAsyncTask(task));
	}

	public static Context WaitFor(Job job)
	{
		return new Context(TargetContext.Job, WorldDelay.None, 0.0, null, job);
	}

	public static Context WaitForToBackground(Job job)
	{
		return new Context(TargetContext.Job, WorldDelay.None, 0.0, null, job, continueInBackground: true);
	}

	public bool Equals(Context other)
	{
		// The object cast forces a reference comparison of task. delayLength and
		// continueInBackground are ignored, so WaitForSeconds(1) equals WaitForSeconds(5).
		return target == other.target && delay == other.delay && coroutine == other.coroutine && (object)task == other.task;
	}

	public override bool Equals(object obj)
	{
		if (obj is Context)
		{
			return Equals((Context)obj);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Hashes the same fields Equals compares, with null references counting as 0, so equal
		// values hash alike.
		return target.GetHashCode() ^ delay.GetHashCode() ^ (coroutine?.GetHashCode() ?? 0) ^ (task?.GetHashCode() ?? 0);
	}
}
