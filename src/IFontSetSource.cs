/*
 * Component contract for supplying font asset sets into a list the caller provides, rather than
 * returning a new one.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public interface IFontSetSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void GetFontSets(List<FontAssetSet> fontSets);
}
