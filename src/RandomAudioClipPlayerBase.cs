/*
 * Base for components that fire one-shot sounds chosen at random by weight from a clip list.
 * PlayAtPoint picks a clip and draws its volume and speed from the clip's ranges. It fills each
 * unset per-clip option from the component's own value, then spawns an audio output at the point.
 * Data loaded without the Awwdio feature flag has older settings converted first.
 */
using System;
using System.Collections.Generic;
using Awwdio;
using Elements.Core;

namespace FenrefenEngine;

public abstract class RandomAudioClipPlayerBase : Component
{
	public class ClipData : SyncObject
	{
		public readonly AssetRef<AudioClip> Clip;

		public readonly Sync<float> Weight;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> MinVolume;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> MaxVolume;

		[Range(0.1f, 3f, "0.00")]
		public readonly Sync<float> MinSpeed;

		[Range(0.1f, 3f, "0.00")]
		public readonly Sync<float> MaxSpeed;

		public readonly Sync<bool> Spatialize;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> SpatialBlend;

		public readonly Sync<bool?> IgnoreAudioEffects;

		public readonly Sync<bool?> Global;

		public readonly Sync<float?> MinDistance;

		public readonly Sync<float?> MaxDistance;

		public readonly Sync<AudioRolloffCurve?> RolloffMode;

		public readonly Sync<float?> DopplerLevel;

		protected override void OnAwake()
		{
			base.OnAwake();
			Weight.Value = 1f;
			MinVolume.Value = 1f;
			MaxVolume.Value = 1f;
			MinSpeed.Value = 1f;
			MaxSpeed.Value = 1f;
			Spatialize.Value = true;
			SpatialBlend.Value = 1f;
		}

		protected override void OnLoading(DataTreeNode node, LoadControl control)
		{
			base.OnLoading(node, control);
			// This applies only to data saved without the Awwdio flag, and only when the legacy
			// reverb zone setting is on; IgnoreAudioEffects is then driven from Spatialize.
			if (!control.GetFeatureFlag("Awwdio").HasValue)
			{
				if (Settings.GetActiveSetting<LegacyFeatureSettings>()?.PreserveLegacyReverbZoneHandling.Value ?? false)
				{
					IgnoreAudioEffects.DriveFromBool<bool?>(Spatialize, true, false, null);
				}
			}
		}
	}

	public readonly SyncRef<Slot> ParentUnder;

	public readonly Sync<float?> MinDistance;

	public readonly Sync<float?> MaxDistance;

	public readonly Sync<AudioRolloffCurve?> RolloffMode;

	public readonly Sync<float?> DopplerLevel;

	public readonly Sync<bool> IgnoreAudioEffects;

	protected void PlayAtPoint(IReadOnlyList<ClipData> clips, in float3 point)
	{
		if (clips.Count == 0)
		{
			return;
		}
		// The pick is weighted by each clip's Weight; if the chosen clip has no target, nothing
		// plays and no other clip is tried.
		ClipData randomWithWeight = clips.GetRandomWithWeight((ClipData c) => c.Weight.Value);
		if (randomWithWeight.Clip.Target == null)
		{
			return;
		}
		// A per-clip value wins when set; otherwise the component's value is used, and if both are
		// null the output keeps its own setting.
		AudioRolloffCurve? value = randomWithWeight.RolloffMode.Value ?? RolloffMode.Value;
		float? minDistance = randomWithWeight.MinDistance.Value ?? MinDistance.Value;
		float? maxDistance = randomWithWeight.MaxDistance.Value ?? MaxDistance.Value;
		float? dopplerLevel = randomWithWeight.DopplerLevel.Value ?? DopplerLevel.Value;
		AudioOutput audioOutput = SlotAssets.PlayOneShot(World, point, randomWithWeight.Clip.Target, RandomX.Range(randomWithWeight.MinVolume.Value, randomWithWeight.MaxVolume.Value), randomWithWeight.Spatialize.Value, randomWithWeight.Global.Value, RandomX.Range(randomWithWeight.MinSpeed.Value, randomWithWeight.MaxSpeed.Value), ParentUnder.Target, AudioDistanceSpace.Local, false);
		audioOutput.SpatialBlend.Value = randomWithWeight.SpatialBlend.Value;
		// IgnoreAudioEffects always ends up set, falling back to the component's non-nullable
		// flag.
		audioOutput.IgnoreAudioEffects.Value = randomWithWeight.IgnoreAudioEffects.Value ?? IgnoreAudioEffects.Value;
		if (value.HasValue)
		{
			audioOutput.RolloffMode.Value = value.Value;
		}
		if (minDistance.HasValue)
		{
			audioOutput.MinDistance.Value = minDistance.Value;
		}
		if (maxDistance.HasValue)
		{
			audioOutput.MaxDistance.Value = maxDistance.Value;
		}
		if (dopplerLevel.HasValue)
		{
			audioOutput.DopplerLevel.Value = dopplerLevel.Value;
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (!control.GetFeatureFlag("Awwdio").HasValue)
		{
			// Older data has its rolloff mode passed through the legacy adapter, which turns null
			// into the default curve.
			control.Convert<LegacyAudioRolloffCurveAdapter, AudioRolloffCurve?>(RolloffMode);
		}
	}
}
