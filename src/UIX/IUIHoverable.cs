namespace FenrefenEngine.UIX;

/// <summary>
/// Told when a pointer starts and stops hovering the element.
/// </summary>
public interface IUIHoverable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void BeginHover();

	void EndHover();
}
