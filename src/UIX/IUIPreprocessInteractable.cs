namespace FenrefenEngine.UIX;

/// <summary>
/// Sees every touch event on the elements below it before any element handles it, so it can add
/// filters to the interaction data.
/// </summary>
public interface IUIPreprocessInteractable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void PreprocessInteraction(Canvas.InteractionData interactionData, in TouchEventInfo eventInfo);
}
