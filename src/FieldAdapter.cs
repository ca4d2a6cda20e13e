/*
 * Attaches an adapter component next to a loaded field so its value can be translated by a
 * subclass's Convert. Setup hands the field's references to the adapter's Value during loading.
 * When the references were transferred or the adapter is always continuous, the adapter keeps
 * driving the field from Value; otherwise it converts the field once and removes itself.
 * LoadConvert instead loads Value from an old named entry in the saved data and drives the field.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public static class FieldAdapterExtensions
{
    public static A Convert<A, T>(this LoadControl control, IField<T> field)
        where A : FieldAdapter<T>, new()
    {
        A adapter = field.FindNearestParent<Slot>().AttachComponent<A>();
        adapter.Setup(field, control);
        return adapter;
    }

    public static A LoadConvert<A, T>(this LoadControl control, IField<T> field, string oldName, DataTreeNode rootNode)
        where A : FieldAdapter<T>, new()
    {
        // The cast requires the root node to be a dictionary; a missing old entry logs a warning
        // and returns null, with no adapter attached.
        DataTreeDictionary node = (DataTreeDictionary)rootNode;

        if (node.ContainsKey(oldName))
        {
            A adapter = field.FindNearestParent<Slot>().AttachComponent<A>();
            adapter.Value.Load(node[oldName], control);
            adapter.Target.Target = field;
            return adapter;
        }
        else
        {
            UniLog.Warning($"Cannot convert adapt field {oldName} of type {typeof(T)} with adapter {typeof(A)}, the old field is not found in the loading data");
            return null;
        }
    }
}

public abstract class FieldAdapter<T> : Component
{
    // True if the adapter will translate if the value has been converted or transferred
    protected virtual bool IsAlwaysContinuous => false;

    public readonly FieldDrive<T> Target;

    public readonly Sync<T> Value;

    public void Setup(IField<T> field, LoadControl control)
    {
        control.TransferReferences(field, this.Value, delegate (bool transferred)
        {
            if (transferred || IsAlwaysContinuous)
            {
                // If we have only transferred the references, this is 1:1 translation, therefore create persistent drive
                this.Value.Value = field.Value;
                this.Target.Target = field;
            }
            else
            {
                field.Value = Convert(field.Value);
                this.Destroy();
            }
        });
    }

    protected override void OnChanges()
    {
        if (Target.IsLinkValid)
            Target.Target.Value = Convert(Value.Value);
    }

    protected abstract T Convert(T value);
}
