namespace FenrefenEngine;

/// <summary>
/// A sync element whose state is a single value: concurrent changes conflict and the authority's
/// wins (fields, references).
/// </summary>
public abstract class ConflictingSyncElement : SyncElement
{
	/// <summary>
	/// Direct-access-only elements are written by their owner's code alone; drivers and hooks that
	/// relay writes leave them alone.
	/// </summary>
	public bool DirectAccessOnly { get; private set; }

	public void MarkDirectAccessOnly()
	{
		DirectAccessOnly = true;
	}
}
