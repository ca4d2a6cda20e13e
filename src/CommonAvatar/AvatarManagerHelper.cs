/*
 * Extension helpers that read the AvatarManager registered on a user's root.
 */
namespace FenrefenEngine.CommonAvatar;

public static class AvatarManagerHelper
{
	public static float GetDefaultScale(this User user)
	{
		// A missing user, root or manager yields the default scale of 1.
		return user?.Root?.GetDefaultScale() ?? 1f;
	}

	public static float GetDefaultScale(this UserRoot root)
	{
		return root?.GetRegisteredComponent<AvatarManager>()?.DefaultScale.Value ?? 1f;
	}

	public static IAvatarAnchor GetCurrentAnchor(this User user)
	{
		return user?.Root?.GetRegisteredComponent<AvatarManager>()?.CurrentAnchor;
	}

	public static bool IsAnchored(this User user)
	{
		// A null user or missing manager gives no anchor, so this returns false.
		return user.GetCurrentAnchor() != null;
	}
}
