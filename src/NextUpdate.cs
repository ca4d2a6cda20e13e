/*
 * Awaiter that resumes the awaiting code later through the current CoroutineManager's PostDelayed.
 * IsCompleted is false, so every await goes through OnCompleted. OnCompleted captures the manager
 * at the time of the await and passes the current updatable along as state.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

public readonly struct NextUpdate : INotifyCompletion
{
    public bool IsCompleted => false;

    public NextUpdate GetAwaiter()
    {
        return this;
    }

    public void OnCompleted(Action continuation)
    {
        CoroutineManager _manager = CoroutineManager.Manager.Value;
        if (_manager == null)
        {
            UniLog.Error("Cannot yield to world, origin CoroutineManager is null!");
            throw new Exception("Cannot yield to world, origin CoroutineManager is null!");
        }
        _manager.PostDelayed(delegate(object u)
        {
            IUpdatable updatable = u as IUpdatable;
            // Sets the captured manager and updatable while the continuation runs, then puts the
            // previous values back. Code that runs after the continuation sees what was set before
            // it.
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
        }, CoroutineManager.Updatable.Value, 1);
    }

    public void GetResult()
    {
    }
}
