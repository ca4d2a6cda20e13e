/*
 * Opens an inspector for whatever a reference's referenced reference targets, falling back to the
 * nearest parent slot; returns null otherwise.
 */
namespace FenrefenEngine;

public static partial class InspectorHelper
{
	public static Slot OpenInspectorForTargetReference(this ISyncRef reference, bool openWorkerOnly = false)
	{
		if (!(reference.Target is ISyncRef syncRef))
		{
			return null;
		}
		Slot fallbackParent = reference.FindNearestParent<Slot>();
		return OpenInspectorForTarget(syncRef.Target, fallbackParent, openWorkerOnly);
	}
}
