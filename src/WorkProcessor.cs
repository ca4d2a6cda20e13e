using System;
using System.Collections.Concurrent;
using System.Threading;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Runs queued work on a set of background threads. Synchronous work is taken before Asynchronous
/// work; ThreadPool work is handed to .NET's thread pool.
/// </summary>
public class WorkProcessor
{
	private static WorkProcessor instance;

	private readonly ConcurrentQueue<Action> synchronousQueue = new ConcurrentQueue<Action>();

	private readonly ConcurrentQueue<Action> asynchronousQueue = new ConcurrentQueue<Action>();

	private readonly SemaphoreSlim available = new SemaphoreSlim(0);

	private int processingJobs;

	private int processedJobs;

	/// <summary>
	/// The processor shared by the process, started on first use.
	/// </summary>
	public static WorkProcessor Instance
	{
		get
		{
			if (instance == null)
			{
				Interlocked.CompareExchange(ref instance, new WorkProcessor(Math.Max(1, Environment.ProcessorCount - 1)), null);
			}
			return instance;
		}
	}

	public int CurentlyProcessingJobs => processingJobs;

	/// <summary>
	/// Jobs finished since the last call to <see cref="ResetProcessedCount"/>.
	/// </summary>
	public int LastProcessedJobs { get; private set; }

	public WorkProcessor(int threadCount)
	{
		for (int i = 0; i < threadCount; i++)
		{
			Thread thread = new Thread(WorkerLoop);
			thread.IsBackground = true;
			thread.Name = "WorkProcessor " + i;
			thread.Start();
		}
	}

	public void Enqueue(Action work, WorkType type = WorkType.Asynchronous)
	{
		if (type == WorkType.ThreadPool)
		{
			ThreadPool.QueueUserWorkItem(delegate
			{
				Run(work);
			});
			return;
		}
		(type == WorkType.Synchronous ? synchronousQueue : asynchronousQueue).Enqueue(work);
		available.Release();
	}

	/// <summary>
	/// Moves the count of finished jobs into <see cref="LastProcessedJobs"/>; called once an update.
	/// </summary>
	public void ResetProcessedCount()
	{
		LastProcessedJobs = Interlocked.Exchange(ref processedJobs, 0);
	}

	private void WorkerLoop()
	{
		while (true)
		{
			available.Wait();
			if (synchronousQueue.TryDequeue(out Action work) || asynchronousQueue.TryDequeue(out work))
			{
				Run(work);
			}
		}
	}

	private void Run(Action work)
	{
		Interlocked.Increment(ref processingJobs);
		try
		{
			work();
		}
		catch (Exception ex)
		{
			UniLog.Error("Exception in background work:\n" + ex);
		}
		finally
		{
			Interlocked.Decrement(ref processingJobs);
			Interlocked.Increment(ref processedJobs);
		}
	}
}
