/*
 * Node interface with one callback that is told whether the node is now packed.
 */
namespace FenrefenEngine.ProtoFlux;

public interface IProtoFluxNodePackUnpackListener : IProtoFluxNode
{
    void PackStateChanged(bool isPacked);
}
