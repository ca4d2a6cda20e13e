/*
 * Base for components attached to a user; the container is cast to User before base initialization
 * runs, giving null if it is not one.
 */
namespace FenrefenEngine;

[WikiPrefix("UserComponent:")]
public abstract class UserComponent : ComponentBase<UserComponent>
{
	public User User { get; private set; }

	internal override void Initialize(ContainerWorker<UserComponent> container, bool isNew)
	{
		User = container as User;
		base.Initialize(container, isNew);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}
}
