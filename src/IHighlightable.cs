/*
 * Component that generates a highlight slot from a root and a material; trackPosition is optional
 * and defaults to true.
 */
namespace FenrefenEngine;

public interface IHighlightable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Slot GenerateHighlight(Slot root, IAssetProvider<Material> highlightMaterial, bool trackPosition = true);
}
