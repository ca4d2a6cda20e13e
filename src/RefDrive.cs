namespace FenrefenEngine;

/// <summary>
/// Drives a reference: the referenced sync reference points where this drive's component says.
/// With a reference hook, targets that others set on the driven reference are handed to the hook
/// instead of being refused; the hook may then set the reference itself.
/// </summary>
public class RefDrive<T> : DriveRef<SyncRef<T>> where T : class, IWorldElement
{
	private HookRefSetter<T> referenceHook;

	private int hookRunning;

	public override bool IsHooking => referenceHook != null;

	public bool HasReferenceHook => referenceHook != null;

	public override bool IsModificationAllowed => hookRunning > 0 || base.IsModificationAllowed;

	public void SetupReferenceHook(HookRefSetter<T> hook)
	{
		referenceHook = hook;
	}

	public void RemoveReferenceHook()
	{
		referenceHook = null;
	}

	public void RunReferenceHook(SyncRef<T> reference, T target)
	{
		hookRunning++;
		try
		{
			referenceHook?.Invoke(reference, target);
		}
		finally
		{
			hookRunning--;
		}
	}
}
