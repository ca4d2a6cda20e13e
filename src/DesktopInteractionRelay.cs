namespace FenrefenEngine;

/// <summary>
/// Stands between a desktop view and the system. While it holds the local user's focus, the
/// focus blocks the world's keyboard input, so keys typed go to the desktop alone.
/// </summary>
[Category(new string[] { "Input/Desktop" })]
public class DesktopInteractionRelay : Component, IFocusable
{
	public void Focus(User user)
	{
	}

	public void Defocus(User user)
	{
	}
}
