namespace FenrefenEngine;

/// <summary>
/// How this machine shows itself to the sessions it joins.
/// </summary>
public partial class Userspace
{
	/// <summary>
	/// The machine runs as a kiosk: its users get no item shelves and can't change its setup.
	/// </summary>
	public static bool KioskMode { get; set; }
}
