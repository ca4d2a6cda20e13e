/*
 * Relays materials through a list of mesh renderers: as a source it reports the first non-null
 * material, as a target it writes one material into every material entry of each listed renderer.
 */
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Tagging" })]
public class MeshRendererMaterialRelay : Component, IMaterialTarget, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IMaterialSource {
    public readonly SyncRefList<MeshRenderer> Renderers;

    [NonPersistent]
	protected readonly SyncRef<MeshRenderer> _renderer;

	public override int Version => 1;

	public bool IsValidMaterialSource => Material != null;

	public bool IsValidMaterialTarget => Renderers.Any(r => r != null);

	// Renderers are scanned in list order, then their materials in order, skipping nulls; null
	// results when nothing is found.
	public IAssetProvider<Material> Material {
		get {
			foreach (MeshRenderer r in Renderers) {
				if (r != null) {
					foreach (IAssetProvider<Material> m in r.Materials) {
						if (m != null)
							return m;
					}
				}
			}
			return null;
		}
	}

	public void Assign(IAssetProvider<Material> material) {
		foreach (MeshRenderer r in Renderers) {
			if (r != null) {
				foreach (AssetRef<Material> m in r.Materials.Elements)
					MaterialHelper.UndoableSetMaterial(m, material);
			}
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control) {
		// Version 0 data held one renderer in _renderer; the delegate moves a set reference into
		// Renderers, then clears _renderer.
		if (control.GetTypeVersion(typeof(MeshRendererMaterialRelay)) == 0) {
			RunSynchronously(
				delegate {
					if (this._renderer.Value != RefID.Null)
						this.Renderers.Add().Value = this._renderer.Value;
					this._renderer.Target = null;
				}
			);
		}
	}
}
