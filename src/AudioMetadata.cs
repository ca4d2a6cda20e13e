/*
 * Audio asset metadata: it keeps everything AssetMetadata records and adds an audio-clip tag after
 * all the base tags.
 */
using System;
using System.Collections.Generic;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Data" })]
public class AudioMetadata : AssetMetadata
{
	// All base tags come first, then RecordTags.AudioClip is always appended.
	public override IEnumerable<string> ItemTags
	{
		get
		{
			foreach (string itemTag in base.ItemTags)
			{
				yield return itemTag;
			}
			yield return RecordTags.AudioClip;
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	// The class adds no fields, so this mapping is identical to AssetMetadata's, with indices
	// 0–16.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => LocationName, 
			4 => LocationURL, 
			5 => LocationHost, 
			6 => LocationAccessLevel, 
			7 => LocationHiddenFromListing, 
			8 => TimeTaken, 
			9 => TakenBy, 
			10 => TakenGlobalPosition, 
			11 => TakenGlobalRotation, 
			12 => TakenGlobalScale, 
			13 => AppVersion, 
			14 => RendererName, 
			15 => UserInfos, 
			16 => __legacyPresentUsers, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public new static AudioMetadata __New()
	{
		return new AudioMetadata();
	}
}
