namespace FenrefenEngine.UIX;

/// <summary>
/// A component that takes hover and touch events from the canvas it is under. ProcessEvent
/// returns true when it handled the event, which stops it from passing to elements below.
/// </summary>
public interface IUIInteractable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// While touched, the touch stays with this element even when the point leaves it.
	/// </summary>
	bool TouchExitLock { get; }

	/// <summary>
	/// A touch that began elsewhere does not move onto this element.
	/// </summary>
	bool TouchEnterLock { get; }

	bool ProcessEvent(Canvas.InteractionData eventData);
}
