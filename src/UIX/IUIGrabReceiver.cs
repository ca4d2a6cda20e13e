using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// A UI element that takes held items released over it. Returns true when it took them.
/// </summary>
public interface IUIGrabReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint);
}
