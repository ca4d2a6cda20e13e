using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Runs a world's coroutines, async tasks and queued actions in the world's update. Code running
/// for the manager sees it (and the updatable it runs for) in <see cref="Manager"/> and
/// <see cref="Updatable"/>, which flow across awaits; awaits in tasks started here resume in the
/// world's update.
/// </summary>
public class CoroutineManager
{
	private sealed class WorldSynchronizationContext : SynchronizationContext
	{
		private readonly CoroutineManager manager;

		public WorldSynchronizationContext(CoroutineManager manager)
		{
			this.manager = manager;
		}

		public override void Post(SendOrPostCallback d, object state)
		{
			IUpdatable updatable = Updatable.Value;
			manager.Post(delegate
			{
				manager.RunAs(updatable, () => d(state));
			}, null);
		}

		public override void Send(SendOrPostCallback d, object state)
		{
			throw new NotSupportedException("Synchronous sends to the world aren't supported");
		}

		public override SynchronizationContext CreateCopy()
		{
			return this;
		}
	}

	private struct Delayed
	{
		public Action<object> action;

		public object state;

		public int updates;

		public double time;
	}

	public static readonly AsyncLocal<CoroutineManager> Manager = new AsyncLocal<CoroutineManager>();

	public static readonly AsyncLocal<IUpdatable> Updatable = new AsyncLocal<IUpdatable>();

	private readonly object queueLock = new object();

	private List<(Action<object> action, object state)> queue = new List<(Action<object>, object)>();

	private List<(Action<object> action, object state)> running = new List<(Action<object>, object)>();

	private readonly List<(Action<object> action, object state)> syncQueue = new List<(Action<object>, object)>();

	private readonly List<Delayed> delayed = new List<Delayed>();

	private readonly List<(CoroutineHandle handle, Job job)> waitingForJobs = new List<(CoroutineHandle, Job)>();

	private readonly WorldSynchronizationContext synchronizationContext;

	private int activeCoroutines;

	/// <summary>
	/// The seconds this manager has run, advanced by each update.
	/// </summary>
	private double time;

	public World World { get; private set; }

	public Thread WorldThread { get; private set; }


	public CoroutineManager(World world)
	{
		World = world;
		synchronizationContext = new WorldSynchronizationContext(this);
	}

	public bool IsOnWorldThread => Thread.CurrentThread == WorldThread;

	/// <summary>
	/// Queues the action for the next update. Safe from any thread.
	/// </summary>
	public void Post(Action<object> action, object state)
	{
		lock (queueLock)
		{
			queue.Add((action, state));
		}
	}

	public void PostDelayed(Action<object> action, object state, int updates)
	{
		lock (queueLock)
		{
			delayed.Add(new Delayed { action = action, state = state, updates = updates, time = double.NaN });
		}
	}

	private void PostDelayed(Action<object> action, object state, double seconds)
	{
		lock (queueLock)
		{
			delayed.Add(new Delayed { action = action, state = state, updates = 0, time = time + seconds });
		}
	}

	/// <summary>
	/// Queues the action to run where changes are exchanged with the session, after the update.
	/// </summary>
	public void PostToSync(Action<object> action, object state)
	{
		lock (queueLock)
		{
			syncQueue.Add((action, state));
		}
	}

	public void ExecuteSyncQueue()
	{
		(Action<object> action, object state)[] actions;
		lock (queueLock)
		{
			actions = syncQueue.ToArray();
			syncQueue.Clear();
		}
		foreach (var (action, state) in actions)
		{
			Execute(action, state);
		}
	}

	private void Execute(Action<object> action, object state)
	{
		try
		{
			action(state);
		}
		catch (Exception ex)
		{
			UniLog.Error("Exception running a queued world action:\n" + ex);
		}
	}

	/// <summary>
	/// Runs the code with this manager, the updatable and the world's synchronization context as
	/// the current ones, and as the updatable's own code.
	/// </summary>
	internal void RunAs(IUpdatable updatable, Action action)
	{
		CoroutineManager lastManager = Manager.Value;
		IUpdatable lastUpdatable = Updatable.Value;
		SynchronizationContext lastContext = SynchronizationContext.Current;
		Manager.Value = this;
		Updatable.Value = updatable;
		SynchronizationContext.SetSynchronizationContext(synchronizationContext);
		bool nested = updatable != null && World != null;
		if (nested)
		{
			World.UpdateManager.NestCurrentlyUpdating(updatable);
		}
		try
		{
			action();
		}
		finally
		{
			if (nested)
			{
				World.UpdateManager.PopCurrentlyUpdating(updatable);
			}
			SynchronizationContext.SetSynchronizationContext(lastContext);
			Manager.Value = lastManager;
			Updatable.Value = lastUpdatable;
		}
	}

	/// <summary>
	/// Runs one update: the queued actions, the delayed ones whose time came and the coroutines
	/// waiting on finished jobs. Returns how many ran.
	/// </summary>
	internal int Update(float delta)
	{
		WorldThread = Thread.CurrentThread;
		time += delta;
		int count = 0;
		lock (queueLock)
		{
			int kept = 0;
			for (int i = 0; i < delayed.Count; i++)
			{
				Delayed d = delayed[i];
				bool due = double.IsNaN(d.time) ? --d.updates <= 0 : d.time <= time;
				if (due)
				{
					queue.Add((d.action, d.state));
				}
				else
				{
					delayed[kept++] = d;
				}
			}
			delayed.RemoveRange(kept, delayed.Count - kept);
			List<(Action<object>, object)> swap = running;
			running = queue;
			queue = swap;
		}
		for (int i = waitingForJobs.Count - 1; i >= 0; i--)
		{
			var (handle, job) = waitingForJobs[i];
			if (job.IsCompleted)
			{
				waitingForJobs.RemoveAt(i);
				running.Add((delegate
				{
					Step(handle);
				}, null));
			}
		}
		foreach (var (action, state) in running)
		{
			Execute(action, state);
			count++;
		}
		running.Clear();
		return count;
	}

	public Coroutine RunInUpdates(int updates, Action action, IUpdatable updatable = null)
	{
		return StartCoroutine(RunAfter(Context.WaitForUpdates(updates), action), updatable);
	}

	public Coroutine RunInSeconds(float seconds, Action action, IUpdatable updatable = null)
	{
		return StartCoroutine(RunAfter(Context.WaitForSeconds(seconds), action), updatable);
	}

	private static IEnumerator<Context> RunAfter(Context wait, Action action)
	{
		yield return wait;
		action();
	}

	/// <summary>
	/// Starts the coroutine: it runs now until it first yields, then continues as its yields ask
	/// (next update, some updates or seconds later, in the background, after another coroutine or
	/// a job). It ends when finished, stopped, or when its updatable is removed. Started off the
	/// world thread (a coroutine a background step yields), its first step waits for the next
	/// update, as world code may not run beside the world's update.
	/// </summary>
	public Coroutine StartCoroutine(IEnumerator<Context> coroutine, IUpdatable updatable = null, Action<Coroutine> onDone = null)
	{
		CoroutineHandle handle = new CoroutineHandle();
		handle.Clear();
		handle.coroutineIterator = coroutine;
		handle.updatable = updatable ?? Updatable.Value;
		handle.lastContext = Context.TargetContext.World;
		handle.Done = onDone;
		Interlocked.Increment(ref activeCoroutines);
		if (WorldThread != null && !IsOnWorldThread)
		{
			Post(delegate
			{
				Step(handle);
			}, null);
		}
		else
		{
			Step(handle);
		}
		return new Coroutine(handle.id, handle);
	}

	private void Step(CoroutineHandle handle)
	{
		if (handle.ShouldStop || (handle.updatable != null && handle.updatable.IsRemoved))
		{
			Finish(handle);
			return;
		}
		bool moved;
		try
		{
			moved = false;
			if (handle.lastContext == Context.TargetContext.Background)
			{
				moved = handle.coroutineIterator.MoveNext();
			}
			else
			{
				RunAs(handle.updatable, delegate
				{
					moved = handle.coroutineIterator.MoveNext();
				});
			}
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception in coroutine of {handle.updatable}:\n{ex}");
			moved = false;
		}
		if (!moved)
		{
			Finish(handle);
			return;
		}
		Context context = handle.coroutineIterator.Current;
		switch (context.target)
		{
			case Context.TargetContext.Background:
				handle.lastContext = Context.TargetContext.Background;
				Task.Run(delegate
				{
					Step(handle);
				});
				break;
			case Context.TargetContext.World:
				handle.lastContext = Context.TargetContext.World;
				Action<object> resume = delegate
				{
					Step(handle);
				};
				switch (context.delay)
				{
					case Context.WorldDelay.Updates:
						PostDelayed(resume, null, (int)context.delayLength);
						break;
					case Context.WorldDelay.Seconds:
						PostDelayed(resume, null, context.delayLength);
						break;
					default:
						Post(resume, null);
						break;
				}
				break;
			case Context.TargetContext.Coroutine:
				handle.lastContext = context.continueInBackground ? Context.TargetContext.Background : Context.TargetContext.World;
				CoroutineHandle parent = handle;
				Coroutine nested = StartCoroutine(context.coroutine, handle.updatable, delegate
				{
					if (parent.lastContext == Context.TargetContext.Background)
					{
						Task.Run(delegate
						{
							Step(parent);
						});
					}
					else
					{
						Post(delegate
						{
							Step(parent);
						}, null);
					}
				});
				break;
			case Context.TargetContext.Job:
				handle.lastContext = context.continueInBackground ? Context.TargetContext.Background : Context.TargetContext.World;
				lock (queueLock)
				{
					waitingForJobs.Add((handle, context.task));
				}
				break;
		}
	}

	private void Finish(CoroutineHandle handle)
	{
		Interlocked.Decrement(ref activeCoroutines);
		handle.Finish();
	}

	/// <summary>
	/// Starts an async task as world code: it runs now until its first await, and continues in the
	/// world's updates unless it moves to the background itself.
	/// </summary>
	public Task StartTask(Func<Task> task, IUpdatable updatable = null)
	{
		Task result = null;
		RunAs(updatable ?? Updatable.Value, delegate
		{
			result = task();
		});
		return result;
	}

	public Task<T> StartTask<T>(Func<Task<T>> task, IUpdatable updatable = null)
	{
		Task<T> result = null;
		RunAs(updatable ?? Updatable.Value, delegate
		{
			result = task();
		});
		return result;
	}

	/// <summary>
	/// Starts an async task on a background thread; it can come to the world with
	/// <c>await default(ToWorld)</c>.
	/// </summary>
	public Task StartBackgroundTask(Func<Task> task, IUpdatable updatable = null)
	{
		IUpdatable owner = updatable ?? Updatable.Value;
		return Task.Run(delegate
		{
			Manager.Value = this;
			Updatable.Value = owner;
			return task();
		});
	}

	public override string ToString()
	{
		return $"CoroutineManager of {World}: {activeCoroutines} coroutines";
	}
}
