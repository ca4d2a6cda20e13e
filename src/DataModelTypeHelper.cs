/*
 * Decides whether a type belongs to the data model: engine primitives, world elements, attributed
 * types, enums and delegates nested in data model types, nullable wrappers of such types, and
 * types implementing a qualifying interface.
 */
using System;
using System.Reflection;
using System.Text.Json.Serialization;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;

namespace FenrefenEngine;

public static class DataModelTypeHelper
{
    public static bool IsDataModelType(this Type type)
    {
        if (Coder.IsBaseEnginePrimitive(type))
            return true;
        if (typeof(IWorldElement).IsAssignableFrom(type))
            return true;
        if (type.GetCustomAttribute<DataModelTypeAttribute>(true, true) != null)
            return true;
        if ((type.IsEnum || typeof(Delegate).IsAssignableFrom(type)) && type.DeclaringType is { } declaringType && IsDataModelType(declaringType))
            return true;
        if (type.IsNullable())
            return IsDataModelType(Nullable.GetUnderlyingType(type));
        // Interfaces are checked recursively, so one qualifying interface is enough.
        foreach (var i in type.GetInterfaces())
        {
            if (IsDataModelType(i))
                return true;
        }

        return false;
    }
}
