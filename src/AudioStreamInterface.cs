/*
 * Points at fields on a spawned entity and fills in its audio stream, bitrate, volume and
 * spatialization through SetAudioStream. GetSyncMember exposes the inherited members first and
 * then these references.
 */
using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class AudioStreamInterface : EntityInterface
{
	protected override string ItemTag => RecordTags.AudioStreamInterface;

	/// <summary>
	/// This is a reference to another reference, so SetAudioStream sets the inner reference's
	/// target to the given stream.
	/// </summary>
	public readonly SyncRef<SyncRef<IAudioStream>> Source;

	public readonly SyncRef<IField<int>> Bitrate;

	public readonly SyncRef<IField<float>> Volume;

	public readonly SyncRef<IField<bool>> Spatialize;

	public void SetAudioStream(IAudioStream source, int bitrate, float volume = 1f, bool spatialize = true)
	{
		SyncFieldHelper.TrySetTarget<IAudioStream>(Source, source);
		SyncFieldHelper.TrySetTarget(Bitrate, bitrate);
		SyncFieldHelper.TrySetTarget(Volume, volume);
		SyncFieldHelper.TrySetTarget(Spatialize, spatialize);
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 6 are the inherited members and the audio references start at 7. Any other
		// index throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ItemName, 
			4 => SpawningUser, 
			5 => SpawningUserID, 
			6 => IsInstance, 
			7 => Source, 
			8 => Bitrate, 
			9 => Volume, 
			10 => Spatialize, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}
}
