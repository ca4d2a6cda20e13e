/*
 * Component that offers a reference typed only as a world element.
 */
namespace FenrefenEngine;

public interface IReferenceSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IWorldElement UntypedReference { get; }
}

/// <summary>
/// The generic variant adds a typed Reference, with T limited to world elements to match the
/// untyped form.
/// </summary>
public interface IReferenceSource<T> : IReferenceSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where T : IWorldElement
{
	T Reference { get; }
}
