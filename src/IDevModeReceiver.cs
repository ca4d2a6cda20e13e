/*
 * Declares the callbacks a component receives when dev mode is turned on and when it is turned
 * off.
 */
namespace FenrefenEngine;

public interface IDevModeReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void OnDevModeEnabled();

	void OnDevModeDisabled();
}
