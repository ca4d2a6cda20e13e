/*
 * Declares receivers that a source component hands either a context menu trigger or a two-axis
 * value to, each returning a bool.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IContextMenuActionReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool TriggerContextMenu(Component source);
}

public interface IAxisActionReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// The axis arrives as a float2, with one component per axis.
	/// </summary>
	bool ProcessAxis(Component source, float2 axis);
}
