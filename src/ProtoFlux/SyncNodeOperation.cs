/*
 * Holds the runtime synchronous operation a node maps to; assigning through INodeOperation casts
 * to ISyncOperation, so any other non-null operation throws.
 */
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

public class SyncNodeOperation : EmptySyncElement, ISyncNodeOperation, INodeOperation, IWorldElement
{
	IOperation INodeOperation.MappedOperation
	{
		get
		{
			return MappedOperation;
		}
		set
		{
			MappedOperation = (ISyncOperation)value;
		}
	}

	public ISyncOperation MappedOperation { get; set; }
}
