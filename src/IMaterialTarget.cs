/*
 * Component that accepts an assigned material provider and reports whether it is a valid target.
 */
namespace FenrefenEngine;

public interface IMaterialTarget : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool IsValidMaterialTarget { get; }

	void Assign(IAssetProvider<Material> material);
}
