using Elements.Core;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public partial class ReferenceProxy : Component, IReferenceSource<IWorldElement>, IReferenceSource, ITriggerActionReceiver
{
	public readonly SyncRef Reference;

	public readonly Sync<bool> SpawnInstanceOnTrigger;

	IWorldElement IReferenceSource.UntypedReference => Reference.Target;

	IWorldElement IReferenceSource<IWorldElement>.Reference => Reference.Target;

	public static bool ShouldBeProtected(Slot uiRoot)
	{
		// Protection follows the slot shown by an enclosing SceneInspector, else the slot above a
		// WorkerInspector's target; with neither, proxies stay unprotected.
		Slot slot = uiRoot.GetComponentInParents<SceneInspector>(null, true)?.ComponentView?.Target ?? uiRoot.GetComponentInParents<WorkerInspector>(null, true)?.TargetWorker?.FindNearestParent<Slot>();
		return slot?.IsAvatarProtected() ?? false;
	}
}
