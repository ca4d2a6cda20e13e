/*
 * Delegate receiving one sync member.
 */
namespace FenrefenEngine
{
	public delegate void SyncMemberEvent(ISyncMember member);
}
