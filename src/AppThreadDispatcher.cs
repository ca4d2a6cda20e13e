/*
 * Runs one physics worker body on ThreadCount workers and blocks until every one has finished.
 * Worker 0 runs on the calling thread and the others are queued on the engine's work processor.
 * Each worker index also gets its own buffer pool, handed out by index.
 */
using System;
using System.Threading;
using BepuUtilities;
using BepuUtilities.Memory;
using Elements.Core;

namespace FenrefenEngine;

public class AppThreadDispatcher : IThreadDispatcher, IDisposable
{
	private World world;

	private BufferPool[] bufferPools;

	private AutoResetEvent _continue;

	private int _activeJobs;

	public int ThreadCount { get; private set; }

	public AppThreadDispatcher(World world, int count)
	{
		ThreadCount = count;
		this.world = world;
		bufferPools = new BufferPool[ThreadCount];
		for (int i = 0; i < bufferPools.Length; i++)
		{
			// Each worker has a separate pool, so workers never share allocation state.
			bufferPools[i] = new BufferPool(131072, 16);
		}
		_continue = new AutoResetEvent(initialState: false);
	}

	public void DispatchWorkers(Action<int> workerBody)
	{
		// The counter is set before any job is queued, so an early-finishing worker cannot reach
		// zero too soon.
		_activeJobs = ThreadCount;
		for (int i = 1; i < ThreadCount; i++)
		{
			int _index = i;
			world.Engine.WorkProcessor.Enqueue(delegate
			{
				workerBody(_index);
				if (Interlocked.Decrement(ref _activeJobs) == 0)
				{
					_continue.Set();
				}
			}, WorkType.Synchronous);
		}
		workerBody(0);
		// The last worker to decrement is the one that signals. If the caller finishes last, it
		// skips the wait, and with ThreadCount of 1 nothing waits at all.
		if (Interlocked.Decrement(ref _activeJobs) != 0)
		{
			_continue.WaitOne();
		}
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
		for (int i = 0; i < bufferPools.Length; i++)
		{
			bufferPools[i].Clear();
		}
		bufferPools = null;
		_continue.Dispose();
	}

	public BufferPool GetThreadMemoryPool(int workerIndex)
	{
		return bufferPools[workerIndex];
	}
}
