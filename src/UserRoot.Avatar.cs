namespace FenrefenEngine;

public partial class UserRoot
{
	/// <summary>
	/// The nameplate shown for this user on this machine only, when there is one.
	/// </summary>
	public Slot LocalNameplate { get; set; }
}
