/*
 * When attached, sets User to the local user, while Chirality is left as it is.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class DebugHands : Component
{
	public readonly SyncRef<User> User;

	public readonly Sync<Chirality> Chirality;

	protected override void OnAttach()
	{
		base.OnAttach();
		User.Target = LocalUser;
	}
}
