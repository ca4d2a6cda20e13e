/*
 * Parent data holding a reference to a world element; its change notifications come from the
 * reference field's Changed event.
 */
using System;

namespace FenrefenEngine;

[Category(new string[] { "Data/Parent" })]
public class ParentReference<T> : ParentData<T> where T : class, IWorldElement
{
    public readonly SyncRef<T> Reference;

    public override T? Data
    {
        get
        {
            return Reference;
        }
        set
        {
            Reference.Target = value;
        }
    }

    public override void RegisterChanged(Action<IChangeable> callback)
    {
        Reference.Changed += callback;
    }

    public override void UnregisterChanged(Action<IChangeable> callback)
    {
        Reference.Changed -= callback;
    }
}
