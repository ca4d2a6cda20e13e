/*
 * Delegate receiving one World and returning nothing.
 */
using Elements.Data;

namespace FenrefenEngine
{
	public delegate void WorldAction(World world);
}
