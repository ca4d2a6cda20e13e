namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// A component that stands for a node of a ProtoFlux graph in the world. Node kinds (inputs,
/// sources, drives, stores) are told apart by the interfaces deriving from this one.
/// </summary>
public interface IProtoFluxNode : IComponent
{
}
