/*
 * Lets a UI grab create an instance of the template: TryGrab returns whatever Instantiate gives,
 * or null when no template is set, and the defaults make the root active and grabbable.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;

namespace FenrefenEngine.UIX;

[Category("UIX/Interaction")]
public class UIGrabInstancer : GrabInstancerBase, IUIGrabbable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	protected override void OnAwake()
	{
		base.OnAwake();
		ActivateRoot.Value = true;
		EnableGrabbable.Value = true;
		SetInstancePersistent.Value = null;
	}

	public IGrabbable TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		if (Template.Target == null)
		{
			return null;
		}
		return Instantiate();
	}
}
