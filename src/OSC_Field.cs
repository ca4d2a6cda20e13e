/*
 * Links an OSC value to a referenced field, reading and writing through Field.Target; with no
 * target, reads give default(T) and writes are ignored.
 */
using Elements.Core;

namespace FenrefenEngine;

public class OSC_Field<T> : OSC_ValueHandler<T>
{
    public readonly RelayRef<IField<T>> Field;

    private T _lastValue;

    internal override bool ValueWasChanged
    {
        get
        {
            return !Coder<T>.Equals(GetValue(), _lastValue);
        }
        // Only false may be assigned; it snapshots the current value, so the getter reports a
        // change only once the field differs from that snapshot.
        set
        {
            if (value)
            {
                throw new System.InvalidOperationException("Cannot mark value as changed externally");
            }
            _lastValue = GetValue();
        }
    }

    protected override T GetValue()
    {
        if (Field.Target == null)
        {
            return default(T);
        }
        return Field.Target.Value;
    }

    protected override void SetValue(T value)
    {
        if (Field.Target != null)
        {
            Field.Target.Value = value;
        }
    }
}
