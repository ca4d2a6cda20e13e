using Elements.Core;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public partial class ReferenceProxy : Component, IReferenceSource<IWorldElement>, IReferenceSource, ITriggerActionReceiver
{
	public readonly SyncRef Reference;

	public readonly Sync<bool> SpawnInstanceOnTrigger;

	IWorldElement IReferenceSource.UntypedReference => Reference.Target;

	IWorldElement IReferenceSource<IWorldElement>.Reference => Reference.Target;

	/// <summary>
	/// A new grabbable proxy slot holding the reference, labelled with the target's name. A
	/// protected proxy can only be saved by the local user.
	/// </summary>
	public static IGrabbable Construct(World world, IWorldElement target, bool protect)
	{
		Slot slot = world.AddSlot("ReferenceProxy");
		slot.AttachComponent<ReferenceProxy>().Reference.Target = target;
		if (protect)
		{
			slot.AttachComponent<SimpleAvatarProtection>();
		}
		return InspectorHelper.SetupProxyVisual(slot, target.Name ?? target.ToString(), target.GetType().GetTypeColor(), float3.Zero);
	}

	/// <summary>
	/// With SpawnInstanceOnTrigger, a referenced slot is copied (as an undoable spawn) to where
	/// the proxy is.
	/// </summary>
	public void Trigger()
	{
		if (!SpawnInstanceOnTrigger.Value || !(Reference.Target is Slot source) || source.IsRootSlot)
		{
			return;
		}
		Slot instance = source.Duplicate();
		instance.GlobalPosition = base.Slot.GlobalPosition;
		instance.CreateSpawnUndoPoint();
	}

	public static bool ShouldBeProtected(Slot uiRoot)
	{
		// Protection follows the slot shown by an enclosing SceneInspector, else the slot above a
		// WorkerInspector's target; with neither, proxies stay unprotected.
		Slot slot = uiRoot.GetComponentInParents<SceneInspector>(null, true)?.ComponentView?.Target ?? uiRoot.GetComponentInParents<WorkerInspector>(null, true)?.TargetWorker?.FindNearestParent<Slot>();
		return slot?.IsAvatarProtected() ?? false;
	}
}
