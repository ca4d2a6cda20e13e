using System;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The part of a spawned audio player the engine talks to: which clip file it plays.
/// </summary>
public class AudioPlayerInterface : EntityInterface
{
	protected override string ItemTag => RecordTags.AudioClip;

	public readonly SyncRef<IField<Uri>> URL;

	public void SetSource(Uri url)
	{
		SyncFieldHelper.TrySetTarget(URL, url);
	}
}
