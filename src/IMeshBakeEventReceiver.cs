/*
 * Component told when a mesh is baked, given the baked renderer and whether the original was
 * destroyed.
 */
namespace FenrefenEngine;

public interface IMeshBakeEventReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void OnMeshBaked(MeshRenderer bakedMesh, bool originalDestroyed);
}
