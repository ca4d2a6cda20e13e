namespace FenrefenEngine.UIX;

/// <summary>
/// Takes the secondary action of the source hovering the element. Returns true when handled.
/// </summary>
public interface IUISecondaryActionReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool TriggerSecondary(Component source, Canvas.InteractionData eventData);
}
