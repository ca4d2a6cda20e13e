namespace FenrefenEngine;

/// <summary>
/// Marks a userspace canvas that the user's laser takes before what lies behind it in the world,
/// while the component is enabled.
/// </summary>
[Category(new string[] { "Userspace" })]
public class UserspaceLaserPriority : Component, IUserspaceLaserPriority
{
	public bool IsLaserPriority => Enabled;
}
