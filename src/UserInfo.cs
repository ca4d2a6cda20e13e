/*
 * Holds two synced lists of slot references, Controllers and Hands, with no behavior.
 */
namespace FenrefenEngine;

[Category("Users")]
public class UserInfo : Component
{
	public readonly SyncRefList<Slot> Controllers;

	public readonly SyncRefList<Slot> Hands;
}
