/*
 * Holds the runtime asynchronous operation a node maps to; assigning through INodeOperation casts
 * to IAsyncOperation, so any other non-null operation throws.
 */
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

public class AsyncNodeOperation : EmptySyncElement, IAsyncNodeOperation, INodeOperation, IWorldElement
{
	IOperation INodeOperation.MappedOperation
	{
		get
		{
			return MappedOperation;
		}
		set
		{
			MappedOperation = (IAsyncOperation)value;
		}
	}

	public IAsyncOperation MappedOperation { get; set; }
}
