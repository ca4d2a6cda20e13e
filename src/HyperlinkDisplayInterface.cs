/*
 * Points at URL and text fields of a spawned link display. Set writes the Uri to one and its
 * OriginalString, the text as it was given, to the other.
 */
using System;
using SkyFrost.Base;

namespace FenrefenEngine;

public class HyperlinkDisplayInterface : EntityInterface
{
	protected override string ItemTag => RecordTags.UrlDisplay;

	public readonly SyncRef<IField<Uri>> Url;

	public readonly SyncRef<IField<string>> UrlString;

	public void Set(Uri url)
	{
		SyncFieldHelper.TrySetTarget(Url, url);
		SyncFieldHelper.TrySetTarget(UrlString, url.OriginalString);
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ItemName, 
			4 => SpawningUser, 
			5 => SpawningUserID, 
			6 => IsInstance, 
			7 => Url, 
			8 => UrlString, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}
}
