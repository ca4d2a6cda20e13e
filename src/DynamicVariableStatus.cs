/*
 * Reports whether a dynamic variable of this type and name is reachable, without contributing a
 * value. Being write-only and never overriding, it is not counted as readable and receives the
 * shared value rather than supplying it. Its outputs are recomputed on each change from the
 * handler's current space and manager.
 */
using System;

namespace FenrefenEngine;

[Category(new string[]
{
    "Data/Dynamic"
})]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives, new Type[]
{
    typeof(Slot),
    typeof(User)
})]
public class DynamicVariableStatus<T> : DynamicVariableBase<T>
{
    public readonly RawOutput<bool> IsLinkedToSpace;

    public readonly RawOutput<bool> VariableExists;

    public override bool IsWriteOnly => true;

    public override bool AlwaysOverrideOnLink => false;

    protected override bool HasLocalValue => false;

    protected override T? LocalValue
    {
        get
        {
            return default(T);
        }
        // Incoming values are discarded; receiving one only schedules OnChanges so the outputs are
        // refreshed.
        set
        {
            MarkChangeDirty();
        }
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        IsLinkedToSpace.Value = handler.CurrentSpace != null;
        DynamicVariableSpace.ValueManager<T> currentManager =
            handler.CurrentManager;
        // A manager with only write-only variables, such as other status components, reports
        // false.
        VariableExists.Value =
            (currentManager?.ReadableValueCount ?? 0) > 0;
    }
}
