namespace FenrefenEngine.UIX;

/// <summary>
/// A receiver of dropped values that writes them into a field of a matching type.
/// </summary>
public interface IValueReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool TryAssignField(IField field);
}
