/*
 * World element interface holding the mapped ProtoFlux core output, which can be both read and
 * written.
 */
namespace FenrefenEngine.ProtoFlux
{
    public interface INodeOutput : IWorldElement
    {
        global::ProtoFlux.Core.IOutput MappedOutput { get; set; }
    }
}
