/*
 * Stands for an impulse output of a node. NodeImpulse relays to the sync ref that holds the target
 * operation, and ImpulseType drives the wire color and content type. It pairs with operation
 * proxies found on a visual by fixed name or by name and index. Disconnect clears the ref, and
 * InsertRelay splices a ContinuationRelay into it.
 */
using System;
using Elements.Core;
using FenrefenEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux;

[Category("Hidden")]
public class ProtoFluxImpulseProxy : ProtoFluxWireProxy<INodeOperation, ProtoFluxOperationProxy>
{
	public readonly RelayRef<ISyncRef> NodeImpulse;

	public readonly Sync<global::ProtoFlux.Core.ImpulseType> ImpulseType;

	public override bool IsOutput => true;

	public override float WireWidth => 32f;

	public override colorX WireColor => DatatypeColorHelper.GetImpulseColor(ImpulseType.Value).MulRGB(1.5f);

	public override int AtlasIndex => 4;

	protected override INodeOperation? CurrentTarget => NodeImpulse.Target?.Target as INodeOperation;

	public override Type? ElementContentType
	{
		get
		{
			// Each impulse kind maps to its matching marker type; any other value yields null.
			return ImpulseType.Value switch
			{
				global::ProtoFlux.Core.ImpulseType.Continuation => typeof(global::ProtoFlux.Core.Continuation), 
				global::ProtoFlux.Core.ImpulseType.Call => typeof(global::ProtoFlux.Core.Call), 
				global::ProtoFlux.Core.ImpulseType.AsyncCall => typeof(global::ProtoFlux.Core.AsyncCall), 
				global::ProtoFlux.Core.ImpulseType.SyncResumption => typeof(global::ProtoFlux.Core.SyncResumption), 
				global::ProtoFlux.Core.ImpulseType.AsyncResumption => typeof(global::ProtoFlux.Core.AsyncResumption), 
				_ => null, 
			};
		}
	}

	protected override ProtoFluxOperationProxy? GetFixedProxy(ProtoFluxNodeVisual visual, string name)
	{
		return visual.GetFixedOperationProxy(name);
	}

	protected override ProtoFluxOperationProxy? GetDynamicProxy(ProtoFluxNodeVisual visual, string name, int index)
	{
		return visual.GetDynamicOperationProxy(name, index);
	}

	public override void Disconnect(bool undoable)
	{
		if (undoable)
		{
			// The undo point is recorded before Clear so that the clear itself can be undone.
			NodeImpulse.Target?.CreateUndoPoint();
		}
		NodeImpulse.Target?.Clear();
	}

	public override ProtoFluxNode? InsertRelay()
	{
		// An unconnected impulse has nothing to relay, so null is returned.
		if (NodeImpulse.Target?.Target == null)
		{
			return null;
		}
		// The relay slot is added under the parent of the slot enclosing the ref, making it a
		// sibling of the node's slot. Its impulse 0 then takes the old target and the ref is
		// pointed at the relay, so A→B becomes A→Relay→B.
		ProtoFluxNode protoFluxNode = (ProtoFluxNode)NodeImpulse.Target.FindNearestParent<Slot>().Parent.AddSlot("Relay").AttachComponent(ProtoFluxHelper.GetBindingForNode(typeof(ContinuationRelay)));
		protoFluxNode.GetImpulse(0).Target = NodeImpulse.Target.Target;
		NodeImpulse.Target.Target = protoFluxNode;
		return protoFluxNode;
	}
}
