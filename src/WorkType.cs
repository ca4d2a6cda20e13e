namespace FenrefenEngine;

/// <summary>
/// How queued background work is run. Synchronous work is waited on by the update that queued it,
/// so it goes before Asynchronous work, which may take long; ThreadPool work goes to .NET's pool.
/// </summary>
public enum WorkType
{
	Asynchronous,
	Synchronous,
	ThreadPool
}
