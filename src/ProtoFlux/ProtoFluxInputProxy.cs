/*
 * Stands for an input of a node. NodeInput relays to the sync ref that holds the connected output,
 * and InputType drives the wire color, atlas offset and content type. It pairs with output proxies
 * found on a visual. DefaultValue asks the node for the input's default.
 */
using System;
using Elements.Core;
using FenrefenEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux;

[Category("Hidden")]
public class ProtoFluxInputProxy : ProtoFluxWireProxy<INodeOutput, ProtoFluxOutputProxy>, IProtoFluxOutputReceiver
{
	public readonly RelayRef<ISyncRef> NodeInput;

	public readonly SyncType InputType;

	public override bool IsOutput => false;

	public override float WireWidth => 32f;

	public override colorX WireColor => DatatypeColorHelper.GetTypeColor(InputType.Value).MulRGB(1.5f);

	public override int AtlasIndex => DatatypeColorHelper.GetWireAtlasOffset(InputType.Value);

	protected override INodeOutput? CurrentTarget => NodeInput.Target?.Target as INodeOutput;

	public override Type? ElementContentType => InputType.Value;

	public object? DefaultValue => Node.Target?.GetDefaultInputValue(NodeInput.Target);

	protected override ProtoFluxOutputProxy? GetFixedProxy(ProtoFluxNodeVisual visual, string name)
	{
		return visual.GetFixedOutputProxy(name);
	}

	protected override ProtoFluxOutputProxy? GetDynamicProxy(ProtoFluxNodeVisual visual, string name, int index)
	{
		return visual.GetDynamicOutputProxy(name, index);
	}

	public override void Disconnect(bool undoable)
	{
		if (undoable)
		{
			NodeInput.Target?.CreateUndoPoint();
		}
		NodeInput.Target?.Clear();
	}

	public override ProtoFluxNode? InsertRelay()
	{
		if (NodeInput.Target?.Target == null)
		{
			return null;
		}
		// A relay node is chosen by value type, so without InputType none can be built.
		if (InputType.Value == null)
		{
			return null;
		}
		ProtoFluxNode protoFluxNode = (ProtoFluxNode)NodeInput.Target.FindNearestParent<Slot>().Parent.AddSlot("Relay").AttachComponent(ProtoFluxHelper.GetRelayNode(InputType.Value));
		// The relay's input 0 takes the old source before the input is pointed at the relay,
		// splicing it into the wire.
		protoFluxNode.GetInput(0).Target = NodeInput.Target.Target;
		NodeInput.Target.Target = protoFluxNode;
		return protoFluxNode;
	}
}
