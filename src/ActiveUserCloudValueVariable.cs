/*
 * Same active-user cloud binding, but the value lives in its own synced Value field, reset to
 * default on awake.
 */
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;

namespace FenrefenEngine;

public class ActiveUserCloudValueVariable<T> : ActiveUserCloudValueBase<T>
{
    public readonly Sync<T> Value;

    protected override IField<T> TargetField => Value;

    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = Coder<T>.Default;
    }
}
