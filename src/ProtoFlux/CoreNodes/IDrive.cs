using Elements.Core;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Lets code holding only an untyped IWorldElement set this node's root. See TrySetRootTarget.
/// </summary>
public interface IDrive : IProtoFluxNode
{
    /// <summary>
    /// Tries to set <see cref="IDrive::Root"/> with the <see cref="IWorldElement"/> using reflection.
    /// </summary>
    /// <param name="element">The <see cref="IWorldElement"/> to attempt setting the <see cref="IDrive::Root"/> with.</param>
    /// <returns>Whether or not the provided <see cref="IWorldElement"/>'s type could be used to set <see cref="IDrive::Root"/>.</returns>
    bool TrySetRootTarget(IWorldElement element);
}
