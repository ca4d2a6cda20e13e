/*
 * Tries to take an assigned sync reference and returns whether it accepted it.
 */
namespace FenrefenEngine;

public interface IReferenceDriveReceiver
{
	bool TryAssignReference(ISyncRef reference);
}
