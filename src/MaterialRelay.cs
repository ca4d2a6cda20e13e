/*
 * Exposes a list of material references as a single material source and target. Reading returns
 * the first set entry in list order, or null when the list is empty or every entry is unset.
 * Assigning writes the material into every entry through an undoable set.
 */
using Elements.Assets;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Tagging" })]
public class MaterialRelay : Component, IMaterialTarget, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IMaterialSource
{
	public readonly SyncRefList<AssetRef<Material>> MaterialRefs;

	public bool IsValidMaterialSource => Material != null;

	public bool IsValidMaterialTarget => Material != null;

	public IAssetProvider<Material> Material
	{
		get
		{
			foreach (AssetRef<Material> materialRef in MaterialRefs)
			{
				if (materialRef.Target != null)
				{
					return materialRef.Target;
				}
			}
			return null;
		}
	}

	public void Assign(IAssetProvider<Material> material)
	{
		foreach (AssetRef<Material> materialRef in MaterialRefs)
		{
			// Entries whose target is currently unset still receive the material.
			if (materialRef != null)
			{
				MaterialHelper.UndoableSetMaterial(materialRef, material);
			}
		}
	}
}
