/*
 * Stands for an operation, the receiving end of impulse wires. Its content type is ISyncOperation
 * or IAsyncOperation depending on IsAsync. Disconnect and InsertRelay always throw, so these
 * changes are only made from the impulse proxy, whose ref holds the connection.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

[Category("Hidden")]
public class ProtoFluxOperationProxy : ProtoFluxElementProxy
{
	public readonly SyncRef<INodeOperation> NodeOperation;

	public readonly Sync<bool> IsAsync;

	public override bool IsOutput => false;

	public override float WireWidth => 32f;

	public override colorX WireColor => DatatypeColorHelper.GetOperationColor(IsAsync.Value).MulRGB(1.5f);

	public override int AtlasIndex => 4;

	public override Type? ElementContentType
	{
		get
		{
			if (!IsAsync.Value)
			{
				return typeof(ISyncOperation);
			}
			return typeof(IAsyncOperation);
		}
	}

	public override void Disconnect(bool undoable)
	{
		throw new NotSupportedException("Disconnecting operations is not supported");
	}

	public override ProtoFluxNode? InsertRelay()
	{
		throw new NotSupportedException("Inserting relays for operations is not supported");
	}
}
