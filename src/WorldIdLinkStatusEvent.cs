/*
 * Delegate receiving a world id string, the World and its link status.
 */
namespace FenrefenEngine
{
	public delegate void WorldIdLinkHandler(string worldId, World world, WorldIdLinkStatus status);
}
