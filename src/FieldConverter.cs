using Elements.Core;

namespace FenrefenEngine;

public static class FieldConverterExtensions
{
    public static A LoadConvert<I, O, A>(this LoadControl control, IField<O> field, string oldName, DataTreeNode rootNode)
        where A : FieldConverter<I, O>, new()
    {
        A converter = field.FindNearestParent<Slot>().AttachComponent<A>();
        converter.Setup(field, oldName, rootNode, control);
        return converter;
    }
}

public abstract class FieldConverter<I, O> : Component
{
    public readonly FieldDrive<O> Target;

    public readonly Sync<I> Value;

    public void Setup(IField<O> field, string oldName, DataTreeNode rootNode, LoadControl control)
    {
        DataTreeDictionary node = (DataTreeDictionary)rootNode;

        if (node.ContainsKey(oldName))
        {
            // A missing old entry only warns, and the field is still driven below from an unloaded
            // Value.
            Value.Load(node[oldName], control);
        }
        else
        {
            UniLog.Warning($"Cannot convert old field {oldName} from {typeof(I)} to {typeof(O)}, the old field is not found in the loading data");
        }

        Target.Target = field;
    }

    protected override void OnChanges()
    {
        // Each change rewrites the driven field, but only while the drive link is valid.
        if (Target.IsLinkValid)
            Target.Target.Value = Convert(Value.Value);
    }

    protected abstract O Convert(I value);
}
