/*
 * Points at the URL and page fields of a spawned document display. SetSource writes a document URI
 * and a page number, defaulting to 0, into whichever references are assigned.
 */
using System;
using SkyFrost.Base;

namespace FenrefenEngine;

public class DocumentInterface : EntityInterface
{
	protected override string ItemTag => RecordTags.DocumentDisplay;

	public readonly SyncRef<IField<Uri>> URL;

	public readonly SyncRef<IField<int>> Page;

	public void SetSource(Uri url, int page = 0)
	{
		SyncFieldHelper.TrySetTarget(URL, url);
		SyncFieldHelper.TrySetTarget(Page, page);
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// URL and Page follow the seven inherited members at 7 and 8. Other indices throw.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ItemName, 
			4 => SpawningUser, 
			5 => SpawningUserID, 
			6 => IsInstance, 
			7 => URL, 
			8 => Page, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}
}
