/*
 * Extension helpers that reach a user's screen controller through the user root, yielding null
 * when any step is missing.
 */
namespace FenrefenEngine;

public static class ScreenControllerHelper
{
	public static ScreenController GetScreen(this World world)
	{
		return world.LocalUser?.Root?.ScreenController.Target;
	}

	public static ScreenController GetScreen(this User user)
	{
		return user?.Root?.ScreenController.Target;
	}

	public static bool IsUI_Aligned(this User user)
	{
		// Also false when there is no screen or no active targeting.
		return (user?.GetScreen())?.ActiveTargetting.Target is UI_TargettingController;
	}
}
