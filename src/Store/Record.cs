namespace FenrefenEngine.Store;

/// <summary>
/// A record as the local database keeps it: the cloud's record, plus whether this copy has been
/// synchronized with the cloud.
/// </summary>
public class Record : SkyFrost.Base.Record
{
	/// <summary>
	/// Whether the cloud holds this version of the record.
	/// </summary>
	public bool IsSynced { get; set; }

	/// <summary>
	/// Whether the other record is at the same global and local version as this one.
	/// </summary>
	public bool IsSameVersion(SkyFrost.Base.Record other)
	{
		if (other == null)
		{
			return false;
		}
		return Version?.GlobalVersion == other.Version?.GlobalVersion && Version?.LocalVersion == other.Version?.LocalVersion;
	}
}
