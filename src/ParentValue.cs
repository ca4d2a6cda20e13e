/*
 * Parent data holding a synchronized value of an engine-primitive type, which IsValidGenericType
 * checks; changes to the value notify subscribed links.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Data/Parent" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ParentValue<T> : ParentData<T>
{
    public readonly Sync<T> Value;

    public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

    public override T? Data
    {
        get
        {
            return Value;
        }
        set
        {
            Value.Value = value;
        }
    }

    public override void RegisterChanged(Action<IChangeable> callback)
    {
        Value.Changed += callback;
    }

    public override void UnregisterChanged(Action<IChangeable> callback)
    {
        Value.Changed -= callback;
    }
}
