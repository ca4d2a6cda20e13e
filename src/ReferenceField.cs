/*
 * Holds a single synchronized reference and exposes its target through both the typed and untyped
 * reference-source interfaces.
 */
namespace FenrefenEngine;

[Category(new string[] { "Data" })]
public class ReferenceField<T> : Component, IReferenceSource<T>, IReferenceSource where T : class, IWorldElement
{
    public readonly SyncRef<T> Reference;

    public IWorldElement UntypedReference => Reference.Target;

    T IReferenceSource<T>.Reference => Reference.Target;
}
