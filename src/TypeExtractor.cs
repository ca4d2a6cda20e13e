/*
 * Scans an assembly for types assignable to Worker and adds each one to the caller's set; the
 * per-type step adds the type and walks its instance fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine
{
    public static class TypeExtractor
    {
        public static void ExtractAppTypes(Assembly assembly, HashSet<Type> types)
        {
            foreach (Type type in assembly.GetTypes())
            {
                // IsAssignableFrom also matches Worker itself and abstract subclasses, if the
                // assembly declares them.
                if (typeof(Worker).IsAssignableFrom(type))
                {
                    ProcessWorkerType(type, types);
                }
            }
        }

        static void ProcessWorkerType(Type type, HashSet<Type> types)
        {
            types.Add(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsInitOnly)
                    continue;
            }
        }
    }
}
