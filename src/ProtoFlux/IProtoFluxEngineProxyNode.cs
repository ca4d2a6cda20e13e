using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// A node that keeps a proxy component next to the component it is mapped to, found through
/// <see cref="ProtoFluxEngineProxyHelper.GetProxy{T}"/>.
/// </summary>
public interface IProtoFluxEngineProxyNode : IMappableNode
{
}
