/*
 * Locates a grabber that is currently holding objects, searching near a slot or among the local
 * user's grabbers.
 */
namespace FenrefenEngine;

public static class UserHelper
{
	public static Grabber? TryFindGrabberWithItems(this Slot source)
	{
		// Looks around the source first, then falls back to its active user root; returns null if
		// neither has one.
		Grabber? grabber = source.GetComponentInParentsOrChildren<Grabber>((Grabber g) => g.IsHoldingObjects);
		grabber ??= source.ActiveUserRoot?.Slot.GetComponentInParentsOrChildren<Grabber>((Grabber g) => g.IsHoldingObjects);
		return grabber;
	}

	public static Grabber? GetLocalUserGrabberWithItems(this World world, Slot? searchRoot = null)
	{
		Grabber? ret = null;
		// The first registered grabber that Userspace reports as holding items wins; only if none
		// does is searchRoot checked.
		foreach (Grabber item in world.LocalUser.Root.GetRegisteredComponents<Grabber>())
		{
			ret = Userspace.TryGetGrabberWithItems(item);
			if (ret != null)
			{
				break;
			}
		}
		if (ret == null && searchRoot != null)
		{
			ret = searchRoot.GetComponentInParentsOrChildren<Grabber>();
			ret = Userspace.TryGetGrabberWithItems(ret);
		}
		return ret;
	}
}
