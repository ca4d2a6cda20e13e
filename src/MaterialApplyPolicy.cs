/*
 * Exposes a synced boolean as an apply policy, so CanApplyMaterial simply reports CanApply.Value.
 */
namespace FenrefenEngine;

[Category(new string[] { "Assets/Tagging" })]
public class MaterialApplyPolicy : Component, IMaterialApplyPolicy, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable {
	public readonly Sync<bool> CanApply;

	bool IMaterialApplyPolicy.CanApplyMaterial => CanApply.Value;
}
