/*
 * Keeps one value manager per variable type and name for a slot subtree, so dynamic-variable
 * components under it can share a value. Variables register through RegisterDynamicValue, which
 * creates the manager on first use. Each manager decides at registration whether the new variable
 * adopts the shared value or supplies it. When the last variable of a manager unregisters, the
 * manager removes itself from the space. The processed space name is recomputed on start, after
 * load and on every change; when it differs from the previous one, every dynamic variable in the
 * child hierarchy is marked dirty so it can relink.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
public class DynamicVariableSpace : Component
{
    // Dictionary key: two identities match only when both the exact Type and the name are equal,
    // using ordinary string comparison.
    private readonly struct VariableIdentity(Type type, string name) : IEquatable<VariableIdentity>
    {
        public readonly Type type = type;

        public readonly string name = name;

        public bool Equals(VariableIdentity other)
        {
            if (type == other.type)
            {
                return name == other.name;
            }
            return false;
        }

        public override bool Equals(object? obj)
        {
            if (obj is VariableIdentity)
            {
                VariableIdentity other = (VariableIdentity)obj;
                return Equals(other);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Combines the hashes of type and name so that equal identities always hash alike.
            return (unchecked(-1890651077 * -1521134295 + EqualityComparer<Type>.Default.GetHashCode(type)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(name);
        }

        public static bool operator ==(VariableIdentity left, VariableIdentity right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(VariableIdentity left, VariableIdentity right)
        {
            return !(left == right);
        }
    }

    public readonly Sync<string> SpaceName;

    public readonly Sync<bool> OnlyDirectBinding;

    // Managers stored under a key always have the matching generic type, which makes the casts in
    // GetManager valid.
    private Dictionary<VariableIdentity, ValueManager> _dynamicValues = new Dictionary<VariableIdentity, ValueManager>();

    private string? _lastName;

    // Needed because CurrentName and _lastName both start as null; without this flag a first name
    // that processes to null would never mark variables dirty.
    private bool _lastNameSet;

    public string? CurrentName { get; private set; }

    // Type-valued variables get a manager that rejects types the world does not support; every
    // other T gets the plain manager.
    private ValueManager<T> AllocateManager<T>(string name)
    {
        if (typeof(T) == typeof(Type))
        {
            return new TypeValueManager(name, this) as ValueManager<T>;
        }
        return new ValueManager<T>(name, this);
    }

    public ValueManager<T> RegisterDynamicValue<T>(string name, IDynamicVariable<T> dynamicValue)
    {
        ValueManager<T> manager = GetManager<T>(name, createIfNotExist: true);
        manager.Register(dynamicValue);
        return manager;
    }

    // Returns null rather than creating when createIfNotExist is false and no manager exists for
    // this type and name.
    public ValueManager<T> GetManager<T>(string name, bool createIfNotExist)
    {
        VariableIdentity key = new VariableIdentity(typeof(T), name);
        if (_dynamicValues.TryGetValue(key, out var value))
        {
            return (ValueManager<T>)value;
        }
        if (!createIfNotExist)
        {
            return null;
        }
        ValueManager<T> valueManager = AllocateManager<T>(name);
        _dynamicValues.Add(key, valueManager);
        return valueManager;
    }

    // A manager holding only write-only variables counts as absent, so reading fails and yields
    // the type's default value.
    public bool TryReadValue<T>(string name, out T? value)
    {
        ValueManager<T> manager = GetManager<T>(name, createIfNotExist: false);
        if (manager == null || manager.ReadableValueCount == 0)
        {
            value = Coder<T>.Default;
            return false;
        }
        value = manager.Value;
        return true;
    }

    // Returns NotFound under the same rule as TryReadValue, and Failed when the manager rejects
    // the value; for Type values this means the world does not support that type.
    public DynamicVariableWriteResult TryWriteValue<T>(string name, T value)
    {
        ValueManager<T> manager = GetManager<T>(name, createIfNotExist: false);
        if (manager == null || manager.ReadableValueCount == 0)
        {
            return DynamicVariableWriteResult.NotFound;
        }
        if (!manager.IsValidValue(value))
        {
            return DynamicVariableWriteResult.Failed;
        }
        manager.SetValue(value);
        return DynamicVariableWriteResult.Success;
    }

    // Counts managers that had at least one readable variable destroyed, not the number of
    // destroyed components.
    public int ClearAllValues()
    {
        int clearedCount = 0;
        foreach (KeyValuePair<VariableIdentity, ValueManager> dynamicValue in _dynamicValues)
        {
            if (dynamicValue.Value.DeleteAllReadable())
            {
                clearedCount++;
            }
        }
        return clearedCount;
    }

    // Same as ClearAllValues, but only for managers whose key type is exactly T; derived types are
    // not matched.
    public int ClearAllValuesOfType<T>()
    {
        Type typeFilter = typeof(T);
        int clearedCount = 0;
        foreach (KeyValuePair<VariableIdentity, ValueManager> dynamicValue in _dynamicValues)
        {
            if (dynamicValue.Key.type == typeFilter && dynamicValue.Value.DeleteAllReadable())
            {
                clearedCount++;
            }
        }
        return clearedCount;
    }

    private void RemoveManager(VariableIdentity identity)
    {
        _dynamicValues.Remove(identity);
    }

    protected override void OnStart()
    {
        base.OnStart();
        UpdateName();
    }

    protected override void OnDuplicate()
    {
        base.OnDuplicate();
        UpdateName();
        // A copied space may hold copies of variables that are still linked elsewhere, so every
        // variable underneath is asked to relink.
        RelinkAllVariables();
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        UpdateName();
    }

    private void UpdateName()
    {
        CurrentName = DynamicVariableHelper.ProcessName(SpaceName.Value);
        if (CurrentName != _lastName || !_lastNameSet)
        {
            _lastName = CurrentName;
            _lastNameSet = true;
            MarkAllVariablesDirty();
        }
    }

    // Name processing is deferred until loading completes, when SpaceName holds its loaded value.
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        control.OnLoaded(this, UpdateName);
    }

    private void MarkAllVariablesDirty()
    {
        Slot.ForeachComponentInChildren(delegate (IDynamicVariable v)
        {
            v.MarkSpaceDirty();
        });
    }

    private void RelinkAllVariables()
    {
        Slot.ForeachComponentInChildren((IDynamicVariable v) => v.UpdateLinking());
    }

    protected override void OnDispose()
    {
        foreach (KeyValuePair<VariableIdentity, ValueManager> dynamicValue in _dynamicValues)
        {
            dynamicValue.Value.Dispose();
        }
        _dynamicValues.Clear();
        base.OnDispose();
    }

    // Non-generic base so managers of different T can share one dictionary.
    public abstract class ValueManager(string name, DynamicVariableSpace space) : IDisposable
    {
        public readonly string Name = name;

        public readonly DynamicVariableSpace Space = space;

        public abstract int ValueCount { get; }

        public abstract bool DeleteAllReadable();

        public abstract void Dispose();
    }

    public class ValueManager<T>(string name, DynamicVariableSpace space) : ValueManager(name, space)
    {
        /// <summary>
        /// Number of registered variables that are not write-only; only these make the variable
        /// count as existing.
        /// </summary>
        private int readableValueCount;

        /// <summary>
        /// The shared value, kept so variables registering later can receive it.
        /// </summary>
        private T lastValue;

        private SlimList<IDynamicVariable<T>> values;

        public override int ValueCount => values.Count;

        public int ReadableValueCount => readableValueCount;

        public T? Value
        {
            get
            {
                // A stored world element that has since been removed is reported as the type's
                // default instead.
                if (lastValue is IWorldElement worldElement && worldElement.IsRemoved)
                {
                    return default(T);
                }
                return lastValue;
            }
        }

        public virtual bool IsValidValue(T value)
        {
            return true;
        }

        /// <summary>
        /// Destroys every readable variable component and leaves write-only ones in place.
        /// </summary>
        public override bool DeleteAllReadable()
        {
            bool removed = false;
            foreach (IDynamicVariable<T> value in values)
            {
                if (!value.IsWriteOnly)
                {
                    ((Component)value).Destroy();
                    removed = true;
                }
            }
            return removed;
        }

        /// <summary>
        /// Stores the value as the shared value and pushes it to each registered variable that has
        /// not been removed.
        /// </summary>
        public void SetValue(T value)
        {
            lastValue = value;
            foreach (IDynamicVariable<T> variable in values)
            {
                if (!variable.IsRemoved)
                {
                    variable.DynamicValue = value;
                }
            }
        }

        /// <summary>
        /// hasReadableValue is read before the increment, so it reflects only earlier variables.
        /// For example, if a readable variable holding 5 registers first, it calls SetValue(5); a
        /// second readable variable holding 3 without AlwaysOverrideOnLink is then set to 5. A
        /// write-only variable registered with no readable one present receives the type's default.
        /// </summary>
        public void Register(IDynamicVariable<T> dynamicValue)
        {
            bool hasReadableValue = readableValueCount > 0;
            if (!dynamicValue.IsWriteOnly)
            {
                readableValueCount++;
            }
            if (hasReadableValue && !dynamicValue.AlwaysOverrideOnLink)
            {
                dynamicValue.DynamicValue = lastValue;
            }
            else if (!dynamicValue.IsWriteOnly)
            {
                SetValue(dynamicValue.DynamicValue);
            }
            else
            {
                dynamicValue.DynamicValue = Coder<T>.Default;
            }
            values.Add(dynamicValue);
        }

        /// <summary>
        /// When the last readable variable leaves while the world is still alive, the remaining
        /// write-only variables are reset to the default. When no variables of any kind remain, the
        /// manager removes itself from the space.
        /// </summary>
        public void Unregister(IDynamicVariable<T> dynamicValue)
        {
            bool resetValue = false;
            if (!dynamicValue.IsWriteOnly)
            {
                readableValueCount--;
                if (readableValueCount == 0 && Space?.World?.IsDisposed == false)
                {
                    resetValue = true;
                }
            }
            values.Remove(dynamicValue);
            if (values.Count == 0)
            {
                base.Space.RemoveManager(new DynamicVariableSpace.VariableIdentity(typeof(T), base.Name));
            }
            else if (resetValue)
            {
                SetValue(Coder<T>.Default);
            }
        }

        /// <summary>
        /// Each variable is marked space-dirty so it re-resolves its space later; the list is then
        /// emptied.
        /// </summary>
        public override void Dispose()
        {
            for (int i = values.Count - 1; i >= 0; i--)
            {
                values[i].MarkSpaceDirty();
            }
            values.Clear();
        }
    }

    public class TypeValueManager(string name, DynamicVariableSpace space) : ValueManager<Type>(name, space)
    {
        public override bool IsValidValue(Type value)
        {
            return base.Space.World.Types.IsSupported(value);
        }
    }
}
