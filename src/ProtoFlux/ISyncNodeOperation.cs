/*
 * Narrows MappedOperation to the synchronous operation type by hiding the base property.
 */
namespace FenrefenEngine.ProtoFlux
{
    public interface ISyncNodeOperation : INodeOperation
    {
        new global::ProtoFlux.Core.ISyncOperation MappedOperation { get; set; }
    }
}
