/*
 * Node interface exposing one world element as its root data model element.
 */
namespace FenrefenEngine.ProtoFlux;

public interface IDataModelStore : IProtoFluxNode
{
    IWorldElement RootDataModelElement { get; }
}
