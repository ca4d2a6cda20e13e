using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// A UI element that hands out something to hold when a grabber grabs at it on the canvas.
/// </summary>
public interface IUIGrabbable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IGrabbable TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 globalPoint);
}
