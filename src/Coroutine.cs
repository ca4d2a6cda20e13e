/*
 * Refers to one run of a reusable CoroutineHandle by pairing the handle with the id it had when
 * the run began. Once the handle's id moves on, this value reports done and its Stop calls are
 * ignored.
 */
using System;

namespace FenrefenEngine;

public struct Coroutine : IEquatable<Coroutine>
{
    private readonly int id;

    private readonly CoroutineHandle handle;

    internal Coroutine(int id, CoroutineHandle handle)
    {
        this.id = id;
        this.handle = handle;
    }

    public bool IsNull => handle == null;

    public bool IsDone => handle.id != id;

    public bool ShouldStop
    {
        get
        {
            // A mismatched id means this run already finished, so it counts as stopped.
            if (handle.id == id)
            {
                return handle.stop;
            }
            return true;
        }
    }

    public bool Equals(Coroutine other)
    {
        // Values are equal only when both the run id and the handle instance match.
        if (id == other.id)
        {
            return handle == other.handle;
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        if (obj is Coroutine other)
        {
            return Equals(other);
        }
        if (obj == null && handle == null)
        {
            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        return id.GetHashCode() ^ handle.GetHashCode();
    }

    public void Stop()
    {
        handle.Stop(id);
    }
}
