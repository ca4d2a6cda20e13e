/*
 * Mirrors the userspace UI edit mode flag into the synced EditModeActive field. In the userspace
 * world, it also pushes user edits of that field back to the flag. Change events from Userspace
 * mark the component dirty so OnChanges reruns.
 */
namespace FenrefenEngine;

[Category("Utility")]
public class UserInterfaceEditModeSync : Component
{
	public readonly UserRef TargetUser;

	public readonly Sync<bool> EditModeActive;

	private bool _initialized;

	protected override void OnAwake()
	{
		base.OnAwake();
		Userspace.UserInterfaceEditModeChanged += OnUserInterfaceEditModeChanged;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		TargetUser.Target = base.LocalUser;
	}

	protected override void OnChanges()
	{
		if (!Enabled)
		{
			EditModeActive.Value = false;
			return;
		}
		bool isUserspace = (object)World == Userspace.UserspaceWorld;
		if (!isUserspace && (object)TargetUser.Target != base.LocalUser)
		{
			return;
		}
		// The first run always reads from Userspace, so the field's initial value never overwrites
		// the global flag.
		if (isUserspace && _initialized && EditModeActive.WasChanged)
		{
			Userspace.UserInterfaceEditMode = EditModeActive.Value;
		}
		else
		{
			EditModeActive.Value = Userspace.UserInterfaceEditMode;
		}
		EditModeActive.WasChanged = false;
		_initialized = true;
	}

	private void OnUserInterfaceEditModeChanged(bool obj)
	{
		MarkChangeDirty();
	}

	protected override void OnDispose()
	{
		Userspace.UserInterfaceEditModeChanged -= OnUserInterfaceEditModeChanged;
		base.OnDispose();
	}
}
