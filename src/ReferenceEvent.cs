/*
 * Generic delegate receiving a SyncRef whose target is a class world element.
 */
using Elements.Data;

namespace FenrefenEngine
{
	public delegate void ReferenceEvent<T>(SyncRef<T> reference) where T : class, IWorldElement;
}
