/*
 * Serves as a material target for a whole slot hierarchy: it is valid when a MeshRenderer is found
 * under the slot, and assigning sets the renderers found there.
 */
namespace FenrefenEngine;

[Category(new string[] { "Assets/Tagging" })]
public class HierarchyMaterialTarget : Component, IMaterialTarget, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable {
	public bool IsValidMaterialTarget => Slot.GetComponentInChildren<MeshRenderer>(null) != null;

	public void Assign(IAssetProvider<Material> material) {
		// Only each renderer's Material reference is set, not every entry in its Materials list.
		this.Slot.ForeachComponentInChildren<MeshRenderer>(r => MaterialHelper.UndoableSetMaterial(r.Material, material), false, false);
	}
}
