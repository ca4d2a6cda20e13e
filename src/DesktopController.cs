namespace FenrefenEngine;

/// <summary>
/// The desktop view on the desktop dash screen. Showing the desktop needs the renderer's desktop
/// capture, which the headless engine does not have, so the panel stays empty.
/// </summary>
[Category(new string[] { "Hidden" })]
public class DesktopController : Component
{
}
