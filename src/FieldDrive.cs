namespace FenrefenEngine;

/// <summary>
/// Drives a field. With a value-set hook, writes that others make to the driven field are handed to
/// the hook instead of being refused; the hook may then write the field itself.
/// </summary>
public class FieldDrive<T> : DriveRef<IField<T>>, IValueSetHook<T>
{
	private HookFieldSetter<T> valueSetHook;

	private int hookRunning;

	public override bool IsHooking => valueSetHook != null;

	public bool HasValueSetHook => valueSetHook != null;

	/// <summary>
	/// Whether a value-set hook is set up.
	/// </summary>
	public bool HookSetup => valueSetHook != null;

	public override bool IsModificationAllowed => hookRunning > 0 || base.IsModificationAllowed;

	public void SetupValueSetHook(HookFieldSetter<T> hook)
	{
		valueSetHook = hook;
	}

	public void RemoveValueSetHook()
	{
		valueSetHook = null;
	}

	public void RunValueSetHook(IField<T> field, T value)
	{
		hookRunning++;
		try
		{
			valueSetHook?.Invoke(field, value);
		}
		finally
		{
			hookRunning--;
		}
	}
}
