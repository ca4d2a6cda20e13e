using System;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux;

public partial class ProtoFluxTool
{
	/// <summary>
	/// A slot for a node the tool spawns: in the local user's space at the point the tool interacts
	/// with, named after the node and turned to face the user's head.
	/// </summary>
	private Slot GenerateSlotNode(Type nodeType)
	{
		Slot slot = LocalUserSpace.AddSlot(ProtoFluxNodeVisual.GetNodeName(nodeType));
		slot.GlobalPosition = InteractionPointPosition;
		float3 fromUser = slot.GlobalPosition - (LocalUserRoot?.HeadPosition ?? Tip);
		if (fromUser.Magnitude > 0f)
		{
			slot.GlobalRotation = floatQ.LookRotation(fromUser);
		}
		return slot;
	}
}
