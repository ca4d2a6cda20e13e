/*
 * Lets a UI element be grabbed to produce a proxy of its Reference target. With nothing assigned,
 * the grab yields null, and the proxy is protected when the inspected slot is avatar-protected.
 */
using FenrefenEngine.UIX;
using Elements.Core;
using Elements;

namespace FenrefenEngine;

[Category(new string[] { "UIX/Interaction" })]
public class ReferenceProxySource : Component, IUIGrabbable
{
	public readonly SyncRef Reference;

	IGrabbable IUIGrabbable.TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		return TryGrab(grabber, eventData, in globalPoint);
	}

	public IGrabbable TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		if (Reference.Target == null)
		{
			return null;
		}
		return ReferenceProxy.Construct(base.World, Reference.Target, ReferenceProxy.ShouldBeProtected(base.Slot));
	}
}
