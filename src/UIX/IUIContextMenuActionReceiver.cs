namespace FenrefenEngine.UIX;

/// <summary>
/// Takes the context menu action of the source hovering the element. Returns true when handled.
/// </summary>
public interface IUIContextMenuActionReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool TriggerContextMenu(Component source, Canvas.InteractionData eventData);
}
