using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of components that hand out copies of a template when grabbed: Instantiate duplicates the
/// template beside it (same parent and global pose), optionally activates the copy, enables its
/// grabbable and sets whether it is saved, and returns the copy's grabbable.
/// </summary>
public abstract class GrabInstancerBase : Component
{
	public readonly SyncRef<Slot> Template;

	public readonly Sync<bool> ActivateRoot;

	public readonly Sync<bool> EnableGrabbable;

	/// <summary>
	/// Null keeps the template's persistence.
	/// </summary>
	public readonly Sync<bool?> SetInstancePersistent;

	protected IGrabbable Instantiate()
	{
		Slot template = Template.Target;
		if (template == null)
		{
			return null;
		}
		Slot instance = template.Duplicate(template.Parent ?? World.RootSlot, keepGlobalTransform: true);
		if (ActivateRoot.Value)
		{
			instance.ActiveSelf = true;
		}
		if (SetInstancePersistent.Value.HasValue)
		{
			instance.PersistentSelf = SetInstancePersistent.Value.Value;
		}
		IGrabbable grabbable = instance.GetComponentInChildren<IGrabbable>();
		if (grabbable != null && EnableGrabbable.Value)
		{
			grabbable.Enabled = true;
		}
		return grabbable;
	}
}
