/*
 * Awaiter that resumes the awaiting code through the current CoroutineManager's PostToSync,
 * carrying the updatable that was current at the await. Like NextUpdate, it sets the manager and
 * updatable only while the continuation runs, but it first checks whether that updatable has been
 * removed.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

public readonly struct ToSync : INotifyCompletion
{
    public bool IsCompleted => false;

    public ToSync GetAwaiter()
    {
        return this;
    }

    public void OnCompleted(Action continuation)
    {
        // The manager is captured before posting because the current value may differ when the
        // callback runs.
        CoroutineManager _manager = CoroutineManager.Manager.Value;
        if (_manager == null)
        {
            UniLog.Error("Cannot yield to sync, origin CoroutineManager is null!");
            throw new Exception("Cannot yield to sync, origin CoroutineManager is null!");
        }
        _manager.PostToSync(delegate(object u)
        {
            IUpdatable updatable = u as IUpdatable;
            // If the updatable was removed in the meantime, the continuation is dropped and never
            // runs. A null updatable always runs.
            if (updatable == null || !updatable.IsRemoved)
            {
                CoroutineManager previousManager = CoroutineManager.Manager.Value;
                IUpdatable previousUpdatable = CoroutineManager.Updatable.Value;
                CoroutineManager.Updatable.Value = updatable;
                CoroutineManager.Manager.Value = _manager;
                if (updatable != null && _manager.World != null)
                {
                    _manager.World.UpdateManager.NestCurrentlyUpdating(updatable);
                }
                continuation();
                CoroutineManager.Updatable.Value = previousUpdatable;
                CoroutineManager.Manager.Value = previousManager;
                if (updatable != null && _manager.World != null)
                {
                    _manager.World.UpdateManager.PopCurrentlyUpdating(updatable);
                }
            }
        }, CoroutineManager.Updatable.Value);
    }

    public void GetResult()
    {
    }
}
