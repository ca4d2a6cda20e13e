/*
 * Mirrors a cloud variable into a target field. Each proxy update either copies the cloud value in
 * or, when the field was edited locally, pushes the local value back. ValueReset clears the
 * remembered value and can also reset the field.
 */
using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Cloud/Variables")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public abstract class CloudValueBase<T> : CloudVariableBase
{
    public readonly Sync<bool> IsLinkedToCloud;

    private bool _lastValueSet;
    private T _lastValue;

    public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

    protected abstract IField<T> TargetField { get; }

    protected override void ValueUpdated(CloudVariableProxy proxy)
    {
        T value = proxy.ReadValue<T>();

        if (TargetField != null)
        {
            // A write-back happens only when the cloud value equals the last one seen but the
            // field differs, which means the field was changed locally. For example, last=5,
            // cloud=5 and field=7 sends 7.
            if (CanWrite && TargetField.CanWrite && WriteBack(proxy) && _lastValueSet &&
                Coder<T>.Equals(value, _lastValue) && !Coder<T>.Equals(TargetField.Value, value))
            {
                proxy.SetValue(TargetField.Value);
            }
            else
            {
                TargetField.Value = value;
            }

            _lastValue = value;
            _lastValueSet = true;
        }
        else
        {
            _lastValue = default;
            _lastValueSet = false;
        }

        IsLinkedToCloud.Value = true;
    }

    protected abstract bool WriteBack(CloudVariableProxy proxy);

    protected override void ValueReset(bool soft)
    {
        _lastValue = default;
        _lastValueSet = false;
        if (!soft && TargetField != null)
        {
            TargetField.Value = Coder<T>.Default;
        }

        IsLinkedToCloud.Value = false;
    }
}
