using Elements.Core;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Untyped access for callers that lack the source type: set the root, read its reference, or read
/// its value boxed.
/// </summary>
public interface ISource : IProtoFluxNode
{
    /// <summary>
    /// Tries to set <see cref="ISource::Source"/> with the <see cref="IWorldElement"/> using reflection.
    /// </summary>
    /// <param name="source">The <see cref="IWorldElement"/> to attempt setting the <see cref="ISource::Source"/> with.</param>
    /// <returns>Whether or not the provided <see cref="IWorldElement"/>'s type could be used to set <see cref="ISource::Source"/>.</returns>
    bool TrySetRootSource(IWorldElement source);

    /// <summary>
    /// Gets the <see cref="ISyncRef"/> of the <see cref="ISource::Source"/>.
    /// </summary>
    /// <remarks>Please note that this can be null if we're in the editor.</remarks>
    ISyncRef RootSourceReference { get; }

    /// <summary>
    /// Gets the current boxed value of the <see cref="ISource::Source"/>.
    /// </summary>
    object BoxedRootValue { get; }
}
