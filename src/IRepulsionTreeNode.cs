namespace FenrefenEngine;

/// <summary>
/// Internal repulsion tree node with a parent, a count of children read by index, and registration
/// and unregistration of child items.
/// </summary>
internal interface IRepulsionTreeNode : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	IRepulsionTreeNode RepulsionParent { get; }

	int RepulsionChildCount { get; }

	RepulsionTreeItem this[int index] { get; }

	void RegisterRepulsionChild(RepulsionTreeItem node);

	void UnregisterRepulsionChild(RepulsionTreeItem node);
}
