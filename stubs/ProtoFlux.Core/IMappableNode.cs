// Replacement for ProtoFlux.Core: a node its host maps back to an element of its own (the engine
// finds the component a node belongs to through it).

namespace ProtoFlux.Core;

public interface IMappableNode : INode
{
}
