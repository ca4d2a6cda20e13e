/*
 * On equip, adds the referenced pose filter to the equipping slot's Filters at the configured
 * priority, and on dequip removes it. An unset filter reference does nothing.
 */
namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarPoseFilterInstaller : Component, IAvatarObjectComponent
{
	public readonly SyncRef<IAvatarPoseFilter> Filter;

	public readonly Sync<int> Priority;

	public void OnDequip(AvatarObjectSlot slot)
	{
		if (Filter.Target != null)
		{
			slot.Filters.Remove(Filter.Target);
		}
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		if (Filter.Target != null)
		{
			slot.Filters.Add(Filter.Target, Priority.Value);
		}
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}
}
