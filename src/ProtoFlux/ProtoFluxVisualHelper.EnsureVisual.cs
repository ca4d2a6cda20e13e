namespace FenrefenEngine.ProtoFlux;

public static partial class ProtoFluxVisualHelper
{
	/// <summary>
	/// The node's visual, built on a new "&lt;NODE_UI&gt;" child slot when the node is packed. A node
	/// that listens for it hears that it is unpacked.
	/// </summary>
	public static ProtoFluxNodeVisual EnsureVisual(this ProtoFluxNode node)
	{
		ProtoFluxNodeVisual visual = node.GetVisual();
		if (visual != null)
		{
			return visual;
		}
		visual = node.Slot.AddSlot("<NODE_UI>").AttachComponent<ProtoFluxNodeVisual>();
		visual.Build(node);
		(node as IProtoFluxNodePackUnpackListener)?.PackStateChanged(isPacked: false);
		return visual;
	}
}
