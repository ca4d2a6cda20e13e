namespace FenrefenEngine;

/// <summary>
/// How soon an asset is downloaded next to the others waiting: a high priority goes ahead of
/// the normal ones in the gatherer's queue.
/// </summary>
public enum DownloadPriority
{
	Normal,
	High
}
