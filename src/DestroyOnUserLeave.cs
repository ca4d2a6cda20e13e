/*
 * Destroys its slot when the referenced user leaves, acting only on the authority. The extension
 * attaches the component and sets its user in one call.
 */
namespace FenrefenEngine;

[Category("Transform")]
public class DestroyOnUserLeave : Component
{
	public readonly UserRef TargetUser;

	public override void OnUserLeft(User user)
	{
		if (base.World.IsAuthority && user == TargetUser.RawTarget)
		{
			base.Slot.Destroy();
		}
	}
}
public static class DestroyOnUserLeaveExtensions
{
	public static DestroyOnUserLeave DestroyWhenUserLeaves(this Slot slot, User user)
	{
		DestroyOnUserLeave destroyOnUserLeave = slot.AttachComponent<DestroyOnUserLeave>();
		destroyOnUserLeave.TargetUser.Target = user;
		return destroyOnUserLeave;
	}
}
