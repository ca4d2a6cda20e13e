/*
 * Runs a worker body on threadCount threads at once. The calling thread acts as worker 0, while
 * threadCount - 1 background threads each wait on their own AutoResetEvent. DispatchWorkers hands
 * out indices from an interlocked counter and blocks until every worker has finished. Each index
 * has its own BufferPool, returned by GetThreadMemoryPool. Dispose wakes the threads so they exit,
 * then joins them.
 */
using System;
using System.Threading;
using BepuUtilities;
using BepuUtilities.Memory;

namespace FenrefenEngine;

public class SimpleThreadDispatcher : IThreadDispatcher, IDisposable
{
    private struct Worker
    {
        public Thread Thread;
        public AutoResetEvent Signal;
    }

    private int threadCount;
    private Worker[] workers;
    private AutoResetEvent finished;
    private BufferPool[] bufferPools;
    private volatile Action<int> workerBody;
    private int workerIndex;
    private int completedWorkerCounter;
    private volatile bool disposed;

    public int ThreadCount => threadCount;

    public SimpleThreadDispatcher(int threadCount)
    {
        this.threadCount = threadCount;
        // The caller's thread is the extra worker, so a threadCount of 1 creates no threads.
        workers = new Worker[threadCount - 1];
        for (int i = 0; i < workers.Length; i++)
        {
            workers[i] = new Worker
            {
                Thread = new Thread(WorkerLoop),
                Signal = new AutoResetEvent(initialState: false)
            };
            workers[i].Thread.IsBackground = true;
            workers[i].Thread.Start(workers[i].Signal);
        }
        finished = new AutoResetEvent(initialState: false);
        bufferPools = new BufferPool[threadCount];
        for (int j = 0; j < bufferPools.Length; j++)
        {
            bufferPools[j] = new BufferPool(131072, 16);
        }
    }

    private void DispatchThread(int workerIndex)
    {
        workerBody(workerIndex);
        // Whichever worker finishes last brings the count to threadCount and releases the waiting
        // DispatchWorkers call.
        if (Interlocked.Increment(ref completedWorkerCounter) == threadCount)
        {
            finished.Set();
        }
    }

    private void WorkerLoop(object untypedSignal)
    {
        AutoResetEvent signal = (AutoResetEvent)untypedSignal;
        while (true)
        {
            signal.WaitOne();
            if (disposed)
            {
                break;
            }
            // Indices come from the shared counter, not from a fixed thread slot. It starts at 1,
            // so the first woken thread gets 1 and the rest get up to threadCount - 1.
            DispatchThread(Interlocked.Increment(ref workerIndex) - 1);
        }
    }

    private void SignalThreads()
    {
        for (int i = 0; i < workers.Length; i++)
        {
            workers[i].Signal.Set();
        }
    }

    public void DispatchWorkers(Action<int> workerBody)
    {
        // Both counters are reset before signalling, so the woken threads see fresh values.
        workerIndex = 1;
        completedWorkerCounter = 0;
        this.workerBody = workerBody;
        SignalThreads();
        DispatchThread(0);
        finished.WaitOne();
        // Cleared only after every worker has finished, so no thread still calls it.
        this.workerBody = null;
    }

    public void Dispose()
    {
        if (!disposed)
        {
            // Set before signalling, so each woken thread sees it and leaves its loop instead of
            // dispatching.
            disposed = true;
            SignalThreads();
            for (int i = 0; i < bufferPools.Length; i++)
            {
                bufferPools[i].Clear();
            }
            Worker[] array = workers;
            for (int i = 0; i < array.Length; i++)
            {
                Worker worker = array[i];
                worker.Thread.Join();
                worker.Signal.Dispose();
            }
            finished.Dispose();
        }
    }

    public BufferPool GetThreadMemoryPool(int workerIndex)
    {
        return bufferPools[workerIndex];
    }
}
