using System.Collections.Generic;
using Awwdio;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Plays its source into the world's audio space from the slot's position. The native output is
/// allocated while the component is enabled and its slot active; the world's AudioManager applies
/// allocation and every change in one batch per update.
/// </summary>
[Category(new string[] { "Audio" })]
public class AudioOutput : Component
{
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Volume;

	public readonly SyncRef<IWorldAudioDataSource> Source;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> SpatialBlend;

	public readonly Sync<bool> Spatialize;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> DopplerLevel;

	/// <summary>
	/// Heard at full loudness at any distance; null counts as not global.
	/// </summary>
	public readonly Sync<bool?> Global;

	public readonly Sync<AudioRolloffCurve> RolloffMode;

	/// <summary>
	/// Local scales the distances by the slot's global scale, Global takes them as they are.
	/// </summary>
	public readonly Sync<AudioDistanceSpace> DistanceSpace;

	public readonly Sync<float> MinDistance;

	public readonly Sync<float> MaxDistance;

	public readonly Sync<bool> IgnoreAudioEffects;

	public readonly Sync<AudioTypeGroup> AudioTypeGroup;

	private bool _addRemoveQueued;

	private bool _updateQueued;

	public bool ShouldBeEnabled => !IsRemoved && Enabled && Slot.IsActive;

	public bool IsRegistered => NativeOutput != null;

	internal Output NativeOutput { get; private set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		Volume.Value = 1f;
		SpatialBlend.Value = 1f;
		Spatialize.Value = true;
		DopplerLevel.Value = 1f;
		RolloffMode.Value = AudioRolloffCurve.Exponential;
		MinDistance.Value = 1f;
		MaxDistance.Value = 500f;
		Audio.RegisterOutput(this);
		QueueAddRemove();
		AudioSystem.GlobalVolumesChanged += QueueUpdate;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		QueueUpdate();
	}

	// The slot can move without any change to the component, so a linked output sends its
	// transform every update.
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (IsRegistered)
			QueueUpdate();
	}

	protected override void OnEnabled()
	{
		base.OnEnabled();
		QueueAddRemove();
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		QueueAddRemove();
	}

	protected override void OnActivated()
	{
		base.OnActivated();
		QueueAddRemove();
	}

	protected override void OnDeactivated()
	{
		base.OnDeactivated();
		QueueAddRemove();
	}

	protected override void OnDispose()
	{
		AudioSystem.GlobalVolumesChanged -= QueueUpdate;
		QueueAddRemove();
		Audio.UnregisterOutput(this);
		base.OnDispose();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (!control.GetFeatureFlag(AudioSystem.AWWDIO_FLAG).HasValue)
		{
			// Older files scaled the doppler by the spatial blend and bypassed reverb zones
			// rather than effects.
			var doppler = control.Convert<LegacyAudioOutputDopplerAdapter, float>(DopplerLevel);
			doppler.SpatialBlend.Target = SpatialBlend;
			doppler.Spatialize.Target = Spatialize;
			control.Convert<LegacyAudioOutputIgnoreReverbAdapter, bool>(IgnoreAudioEffects).Spatialize.Target = Spatialize;
		}
	}

	/// <summary>
	/// Makes this an interface sound: in the UI volume group and past the world's effects.
	/// </summary>
	public void SetupAsUI()
	{
		AudioTypeGroup.Value = FenrefenEngine.AudioTypeGroup.UI;
		IgnoreAudioEffects.Value = true;
	}

	private void QueueAddRemove()
	{
		if (_addRemoveQueued)
			return;
		_addRemoveQueued = true;
		Audio.RegisterOutputToAddRemove(this);
	}

	private void QueueUpdate()
	{
		if (_updateQueued)
			return;
		_updateQueued = true;
		Audio.RegisterUpdatedOutput(this);
	}

	internal void ClearAdditionRemovalFlag()
	{
		_addRemoveQueued = false;
	}

	internal void LinkNativeOutput(Output output)
	{
		NativeOutput = output;
		_addRemoveQueued = false;
		// A fresh native output knows nothing yet; it gets everything on this same pass.
		QueueUpdate();
	}

	internal void ClearNativeOutput()
	{
		NativeOutput = null;
		_addRemoveQueued = false;
	}

	internal void UpdateNativeOutput(ChangesBatch batch, bool updateExcludedListeners)
	{
		_updateQueued = false;
		if (NativeOutput == null)
			return;
		NativeOutput.UpdateTransform(batch, new RigidTransform(Slot.GlobalPosition, Slot.GlobalRotation));
		float scale = DistanceSpace.Value == AudioDistanceSpace.Local ? Slot.GlobalScale.AvgComponent() : 1f;
		NativeOutput.UpdateParameters(batch, new OutputParameters
		{
			Volume = (AudioSystem.IsMuted ? 0f : Volume.Value) * AudioSystem.GetAudioTypeGroupVolume(AudioTypeGroup.Value),
			SpatialBlend = SpatialBlend.Value,
			Spatialize = Spatialize.Value,
			Global = Global.Value ?? false,
			MinDistance = MinDistance.Value * scale,
			MaxDistance = MaxDistance.Value * scale,
			RolloffCurve = RolloffMode.Value,
			IgnoreEffects = IgnoreAudioEffects.Value,
		});
		NativeOutput.UpdateSource(batch, Source.Target);
		if (updateExcludedListeners)
			UpdateExcludedListeners(batch);
	}

	/// <summary>
	/// A listener that is this output's own source does not hear it, so it never feeds back into
	/// itself.
	/// </summary>
	internal void UpdateExcludedListeners(ChangesBatch batch)
	{
		var excluded = new List<Listener>();
		if (Source.Target is AudioListener listener && listener.IsRegistered)
			excluded.Add(listener.NativeListener);
		NativeOutput.UpdateExcludedListeners(batch, excluded);
	}
}
