using Elements.Core;

namespace FenrefenEngine;

public static partial class InspectorHelper
{
	/// <summary>
	/// Opens an inspector in front of the user in the target's world: a scene inspector on the
	/// target's slot, or with openWorkerOnly (or a target on no slot) an inspector of the target's
	/// worker alone. The inspector goes under the fallback parent when given. Returns its slot.
	/// </summary>
	public static Slot OpenInspectorForTarget(IWorldElement target, Slot fallbackParent = null, bool openWorkerOnly = false)
	{
		if (target == null)
		{
			return null;
		}
		World world = target.World;
		Slot slot = fallbackParent?.World == world ? fallbackParent.AddSlot("Inspector") : world.AddSlot("Inspector");
		slot.PositionInFrontOfUser(float3.Backward);
		Slot targetSlot = target.TryGetSlot();
		Worker worker = target.FindNearestParent<Worker>();
		if ((openWorkerOnly || targetSlot == null) && worker != null && worker is not Slot)
		{
			WorkerInspector.Create(slot, worker);
			return slot;
		}
		SceneInspector inspector = slot.AttachComponent<SceneInspector>();
		inspector.Root.Target = targetSlot?.GetObjectRoot() ?? world.RootSlot;
		inspector.ComponentView.Target = targetSlot;
		return slot;
	}
}
