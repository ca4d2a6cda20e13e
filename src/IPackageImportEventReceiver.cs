/*
 * Worker told through OnPackageImported when a package is imported.
 */
namespace FenrefenEngine;

public interface IPackageImportEventReceiver : IWorker, IWorldElement
{
	void OnPackageImported();
}
