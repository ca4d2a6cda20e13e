/*
 * Base component for OSC endpoints. On every change notification it decides whether the local user
 * should run the endpoint, then calls the subclass's Start, Stop or UpdateConfiguration to match.
 * Activation and enable toggles all mark it dirty so OnChanges re-evaluates. Value handlers
 * register under an address path and argument index, and TrySetValue delivers an incoming value to
 * every handler at that pair.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category("Network/OSC")]
public abstract class OSC_Handler : Component
{
    public readonly UserRef HandlingUser;

    public readonly Sync<string> AccessReason;

    /// <summary>
    /// Maps each OSC address to handler sets keyed by argument index; Register throws when Add
    /// reports the handler already present at that pair.
    /// </summary>
    protected Dictionary<string, DictionaryHashSet<int, OSC_ValueHandler>> RegisteredValues { get; private set; } = new Dictionary<string, DictionaryHashSet<int, OSC_ValueHandler>>();

    /// <summary>
    /// Differs from ShouldBeHandling only in accepting any assigned user rather than just the local
    /// one; both need an active slot and an enabled component.
    /// </summary>
    public bool ShouldAnyoneBeHandling
    {
        get
        {
            if (Slot.IsActive && Enabled)
            {
                return HandlingUser.Target != null;
            }
            return false;
        }
    }

    public bool ShouldBeHandling
    {
        get
        {
            if (Slot.IsActive && Enabled)
            {
                return HandlingUser.Target == LocalUser;
            }
            return false;
        }
    }

    public abstract bool IsConfigurationValid { get; }

    public abstract bool IsHandling { get; }

    protected void TrySetValue(OSC_Mapping mapping, object value)
    {
        // Paths with no entry, and indices with no set, are ignored without error.
        if (RegisteredValues.TryGetValue(mapping.path, out var argumentHandlers))
        {
            HashSet<OSC_ValueHandler> handlers = argumentHandlers.TryGetSet(mapping.argumentIndex);
            if (handlers == null)
            {
                return;
            }
            {
                foreach (OSC_ValueHandler handler in handlers)
                {
                    handler.SetValue(value);
                }
                return;
            }
        }
    }

    internal void Register(OSC_Mapping mapping, OSC_ValueHandler value)
    {
        if (!RegisteredValues.TryGetValue(mapping.path, out var argumentHandlers))
        {
            argumentHandlers = new DictionaryHashSet<int, OSC_ValueHandler>();
            RegisteredValues.Add(mapping.path, argumentHandlers);
        }
        if (!argumentHandlers.Add(mapping.argumentIndex, value))
        {
            throw new InvalidOperationException($"Value handler is already registered at mapping {mapping}: {value}");
        }
    }

    internal void Unregister(OSC_Mapping mapping, OSC_ValueHandler value)
    {
        // Because of the short-circuit, a missing path and a handler absent at that index both
        // throw the same exception.
        if (!RegisteredValues.TryGetValue(mapping.path, out var argumentHandlers) || !argumentHandlers.Remove(mapping.argumentIndex, value))
        {
            throw new InvalidOperationException($"Value handler is not registered at mapping {mapping}: {value}");
        }
    }

    protected abstract void Start();

    protected abstract void UpdateConfiguration();

    protected abstract void Stop();

    protected override void OnActivated()
    {
        base.OnActivated();
        MarkChangeDirty();
    }

    protected override void OnDeactivated()
    {
        base.OnDeactivated();
        MarkChangeDirty();
    }

    protected override void OnEnabled()
    {
        base.OnEnabled();
        MarkChangeDirty();
    }

    protected override void OnDisabled()
    {
        base.OnDisabled();
        MarkChangeDirty();
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // Handling is wanted only when the local user is the assigned one and the configuration is
        // valid. For example, if the handler is running and HandlingUser switches to someone else,
        // shouldHandle is false and IsHandling is true, so Stop runs. If it is still wanted and
        // running, UpdateConfiguration picks up edits.
        bool shouldHandle = ShouldBeHandling && IsConfigurationValid;
        if (shouldHandle != IsHandling)
        {
            if (shouldHandle)
            {
                Start();
            }
            else
            {
                Stop();
            }
        }
        else if (shouldHandle)
        {
            UpdateConfiguration();
        }
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        // Stopping on disposal releases a running endpoint's resources.
        if (IsHandling)
        {
            Stop();
        }
    }
}
