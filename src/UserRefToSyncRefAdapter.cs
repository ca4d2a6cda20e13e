/*
 * Mirrors a user reference into a driven reference: each change copies User into the driven
 * target, and while WriteBack is on, the hook set up in OnAwake turns writes to the driven
 * reference into updates of User as well.
 */
namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class UserRefToSyncRefAdapter : Component
{
	public readonly UserRef User;

	public readonly RefDrive<User> TargetReference;

	public readonly Sync<bool> WriteBack;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Write-back is on by default.
		WriteBack.Value = true;
		TargetReference.SetupReferenceHook(delegate(SyncRef<User> reference, User target)
		{
			if (WriteBack.Value)
			{
				User.Target = target;
				TargetReference.Target.Target = target;
			}
		});
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (TargetReference.IsLinkValid)
		{
			TargetReference.Target.Target = User.Target;
		}
	}
}
