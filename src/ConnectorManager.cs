using System.Threading;

namespace FenrefenEngine;

/// <summary>
/// Which thread holds the world's data model and which runs its implementers: the session's sync
/// thread while it applies received messages, the world's update thread while the world updates.
/// </summary>
public class ConnectorManager
{
	private Thread dataModelThread;

	private Thread implementerThread;

	/// <summary>
	/// The thread changes the data model until <see cref="DataModelUnlock"/>.
	/// </summary>
	public void DataModelLock(Thread thread)
	{
		dataModelThread = thread;
	}

	public void DataModelUnlock()
	{
		dataModelThread = null;
	}

	/// <summary>
	/// The thread runs the implementers, and the data model is its own again.
	/// </summary>
	public void ImplementerLock(Thread thread)
	{
		implementerThread = thread;
	}
}
