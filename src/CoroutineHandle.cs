/*
 * Holds the state of one coroutine slot that can be reused across runs. Finish advances id, so
 * older Coroutine values see themselves as done. Clear resets the per-run fields. Stop sets the
 * flag and passes the request on to the handle this run is waiting for.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

internal class CoroutineHandle
{
    internal volatile int id;

    internal volatile bool stop;

    internal Context.TargetContext lastContext;

    internal IEnumerator<Context> coroutineIterator;

    internal CoroutineHandle onFinish;

    internal IUpdatable updatable;

    internal CoroutineHandle waitingFor;

    internal int waitingForId;

    internal Action<Coroutine> Done;

    internal void Finish()
    {
        id++;
        stop = false;
        // The Done callback gets the id of the run that just ended.
        Done?.Invoke(new Coroutine(id - 1, this));
    }

    internal void Clear()
    {
        lastContext = Context.TargetContext.Background;
        coroutineIterator = null;
        onFinish = null;
        updatable = null;
        waitingFor = null;
        waitingForId = -1;
        Done = null;
    }

    internal bool ShouldStop => stop;

    internal void Stop(int id)
    {
        if (id == this.id)
        {
            Stop();
        }
    }

    internal void Stop()
    {
        stop = true;
        waitingFor?.Stop(waitingForId);
    }
}
