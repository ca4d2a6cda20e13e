// Stands in for the physics engine's utility library (BepuUtilities): the interface the engine's
// thread dispatchers implement.
using System;
using BepuUtilities.Memory;

namespace BepuUtilities;

/// <summary>
/// Runs a body once per worker index, from 0 to ThreadCount - 1, and gives each worker its own pool.
/// </summary>
public interface IThreadDispatcher
{
	int ThreadCount { get; }

	void DispatchWorkers(Action<int> workerBody);

	BufferPool GetThreadMemoryPool(int workerIndex);
}
