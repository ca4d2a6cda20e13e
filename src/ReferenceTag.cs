/*
 * Holds one typed reference, readable and writable as an object through IReferenceTag. Setting a
 * value that is not a T throws an InvalidCastException from the cast, while null is accepted.
 */
using System;

namespace FenrefenEngine;

[Category(new string[] { "Data" })]
public class ReferenceTag<T> : Component, IReferenceTag where T : class, IWorldElement
{
    public readonly SyncRef<T> Reference;

    public Type ReferenceType => typeof(T);

    object? IReferenceTag.Reference
    {
        get
        {
            return Reference.Target;
        }
        set
        {
            Reference.Target = (T)value;
        }
    }
}
