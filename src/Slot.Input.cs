namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// The world's root slot: destroying it only clears it, so it takes no undo point.
	/// </summary>
	public bool IsProtected => IsRootSlot;

	/// <summary>
	/// Loads the object stored at the record's asset address into this slot.
	/// </summary>
	public System.Threading.Tasks.Task<bool> LoadObjectAsync(SkyFrost.Base.IRecord record)
	{
		return LoadObjectAsync(new System.Uri(record.AssetURI), record);
	}
}
