/*
 * Narrows MappedOperation to the async operation type by hiding the base property with new.
 */
using System.Runtime.CompilerServices;
using Elements.Data;

namespace FenrefenEngine.ProtoFlux
{
    public interface IAsyncNodeOperation : INodeOperation
    {
        new global::ProtoFlux.Core.IAsyncOperation MappedOperation { get; set; }
    }
}
