/*
 * Drives a value field from the linked parent value, falling back to DefaultValue when no parent
 * matches. With WriteBack enabled and a link present, a value set on the driven field goes to the
 * parent data and then to the field.
 */
using Elements.Core;

namespace FenrefenEngine;

[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ParentValueLink<T> : ParentDataLink<T>
{
    public readonly FieldDrive<T> Target;

    public readonly Sync<bool> WriteBack;

    public readonly Sync<T> DefaultValue;

    public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Starts the fallback at the type's default value.
        DefaultValue.Value = Coder<T>.Default;
        Target.SetupValueSetHook(delegate (IField<T> field, T value)
        {
            if (WriteBack.Value && LinkedData != null)
            {
                LinkedData.Data = value;
                field.Value = value;
            }
        });
    }

    protected override void UpdateData()
    {
        if (!Target.IsLinkValid)
        {
            return;
        }
        if (LinkedData != null)
        {
            Target.Target.Value = LinkedData.Data;
        }
        else
        {
            Target.Target.Value = DefaultValue;
        }
    }
}
