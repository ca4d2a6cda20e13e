namespace FenrefenEngine;

/// <summary>
/// The color scheme an interface piece is drawn in.
/// </summary>
public enum SvelteInterfaceTheme
{
	Dark
}
