/*
 * Component that supplies an item's name and an enumerable of string tags describing the item.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public interface IItemMetadataSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	string ItemName { get; }

	IEnumerable<string> ItemTags { get; }

}
