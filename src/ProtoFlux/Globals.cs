/*
 * Two components expose a synced value or a synced world-element reference as a named ProtoFlux
 * global, registered in a node runtime under the owning slot's name. Each wraps its sync member
 * behind generic and boxed proxy interfaces, so writes through TrySetValue or SetValue land in the
 * synced field. OnAwake subscribes to the member's change event and re-raises it as
 * OnValueChanged, and OnDestroy raises OnRemoved, giving proxy-interface subscribers notice of
 * edits and removal.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

[Category("ProtoFlux")]
public class GlobalValue<T> : Component, IGlobalValueProxy<T>, IGlobalValue<T>
{
    public readonly Sync<T> Value;

    public object BoxedValue => Value.Value;

    public IWorldElement ValueElement => Value;

    public bool TrySetValue(object value)
    {
        // The pattern match fails for a value of another type and for null, so those return false
        // and leave the field unchanged.
        if (value is T typed)
        {
            Value.Value = typed;
            return true;
        }

        return false;
    }

    public void Clear()
    {
        Value.Value = Coder<T>.Default;
    }

    public IGlobalProxyManager SetupProxyManager(ProtoFluxNodeGroup group, NodeRuntime runtime)
        => new GlobalProxyManager<T>(runtime.AddGlobal<T>(Slot.Name), this, this, group);

    public bool IsWriteable => true;

    /// <summary>
    /// Both interfaces' Value members are implemented explicitly because the public name Value is
    /// already taken by the Sync field.
    /// </summary>
    T IGlobalValue<T>.Value => Value.Value;

    T IGlobalValueProxy<T>.Value => Value.Value;

    public Type ValueType => typeof(T);

    public bool SetValue(T newValue)
    {
        Value.Value = newValue;
        return true;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        Value.OnValueChange += Value_OnValueChange;
    }

    private void Value_OnValueChange(SyncField<T> syncField)
    {
        OnValueChanged?.Invoke(this);
    }

    protected override void OnDestroy()
    {
        // OnRemoved fires before base teardown, while the component is still intact.
        OnRemoved?.Invoke(this);
        base.OnDestroy();
    }

    public event Action<IGlobalValueProxy>? OnValueChanged;
    public event Action<IGlobalValueProxy>? OnRemoved;
}

[Category("ProtoFlux")]
public class GlobalReference<T> : Component, IGlobalValueProxy<T>, IGlobalValue<T>
    where T : class, IWorldElement
{
    public readonly SyncRef<T> Reference;

    public object BoxedValue => Reference.Target;

    public IWorldElement ValueElement => Reference;

    public bool TrySetValue(object value)
        => Reference.TrySet(value as IWorldElement);

    public void Clear()
    {
        Reference.Target = null;
    }

    public IGlobalProxyManager SetupProxyManager(ProtoFluxNodeGroup group, NodeRuntime runtime)
        => new GlobalProxyManager<T>(runtime.AddGlobal<T>(Slot.Name), this, this, group);

    /// <summary>
    /// Null when the reference has no target.
    /// </summary>
    public T? Value => Reference.Target;

    public bool IsWriteable => true;

    public Type ValueType => typeof(T);

    public bool SetValue(T newValue)
    {
        Reference.Target = newValue;
        return true;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        Reference.OnTargetChange += Reference_OnTargetChange;
    }

    private void Reference_OnTargetChange(SyncRef<T> reference)
    {
        OnValueChanged?.Invoke(this);
    }

    protected override void OnDestroy()
    {
        OnRemoved?.Invoke(this);
        base.OnDestroy();
    }

    public event Action<IGlobalValueProxy>? OnValueChanged;
    public event Action<IGlobalValueProxy>? OnRemoved;
}
