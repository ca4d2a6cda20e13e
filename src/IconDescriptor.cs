namespace FenrefenEngine;

/// <summary>
/// An icon for the renderer's window, given at launch in place of the default one.
/// </summary>
public class IconDescriptor
{
}
