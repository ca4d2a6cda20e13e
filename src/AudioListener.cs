/*
 * Audio listener component that registers with the audio manager, which links a native listener
 * while it should be active. Each update pushes the transform, rebuilds the effect chain when the
 * effect list changed, and rebinds the output device when the user or target changed. Read copies
 * the native stereo buffer out, or silence.
 */
using System;
using System.Collections.Generic;
using Awwdio;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Audio" })]
public class AudioListener : Component, IWorldAudioDataSource, IAudioDataSource
{
    public enum ListenerTarget
    {
        Default,
        StreamingCamera
    }

    public const string AUDIO_EFFECT_VARIABLE_NAME = "Resonite.Audio.Filters";

    public bool EnabledAndActive => Enabled && Slot.IsActive;

    // Evaluates as EnabledAndActive && (IsLocalUserOutput || no active user), so a disabled
    // listener is never active.
    public bool ShouldBeActive => EnabledAndActive && (IsLocalUserOutput || ActiveUser.Target == null);

	public bool IsLocalUserOutput => ActiveUser.Target == LocalUser;

    public bool IsRegistered => NativeListener != null;

    internal Listener NativeListener { get; private set; }

	public readonly SyncRef<User> ActiveUser;

    public readonly Sync<ListenerTarget> TargetOutput;

    public readonly AutoSyncRefList<AudioDSP_Effect> Effects;

    // Keeps each effect's native mixer across chain rebuilds. It is cleared when the native
    // listener goes away.
    private Dictionary<AudioDSP_Effect, DSP_Mixer> _mappedEffects = new Dictionary<AudioDSP_Effect, DSP_Mixer>();

    // Starts dirty so the first update builds the chain and binds a device.
    private bool _effectsDirty = true;

    private bool _targetDeviceDirty = true;

    // Needs no active user and a linked native listener. Read therefore returns silence for any
    // listener assigned to a user, the local one included.
    public bool IsActive => ActiveUser.Target == null && NativeListener != null;

    // Fixed at two because Read copies a stereo buffer.
    public int ChannelCount => 2;

	protected override void OnAwake()
    {
        base.OnAwake();
        Effects.Changed += Effects_Changed;
        ActiveUser.OnTargetChange += ActiveUser_OnTargetChange;
        TargetOutput.Changed += TargetOutput_Changed;

        Audio.RegisterListener(this);
    }

    private void TargetOutput_Changed(IChangeable obj)
    {
        _targetDeviceDirty = true;
    }

    private void ActiveUser_OnTargetChange(SyncRef<User> reference)
    {
        _targetDeviceDirty = true;
        MarkChangeDirty();
    }

	protected override void OnDispose()
	{
        base.OnDispose();
        Audio.UnregisterListener(this);
    }

    private void Effects_Changed(IChangeable obj)
    {
        _effectsDirty = true;
        MarkChangeDirty();
    }

    internal void LinkNativeListener(Listener listener)
    {
        // The manager links only while IsRegistered is false.
        if (NativeListener != null)
            throw new InvalidOperationException("Native listener is already linked");

        NativeListener = listener;
        // A new native listener has no chain or device yet, so both are rebuilt on the next
        // update.
        _effectsDirty = true;
		_targetDeviceDirty = true;
	}

    internal void ClearNativeListener()
    {
        if (NativeListener == null)
            throw new InvalidOperationException("Native listener is not allocated");

        NativeListener = null;

        // Clear our mappings since the underlying objects are gone (and our effects will likely be reallocated)
        _mappedEffects.Clear();
    }

    // Called by the manager each update while ShouldBeActive holds, after linking. NativeListener
    // must be set.
    internal void UpdateNativeListener(ChangesBatch batch)
    {
        NativeListener.UpdateTransform(batch, new RigidTransform(Slot.GlobalPosition, Slot.GlobalRotation));
        
        if (_effectsDirty)
        {
            UpdateEffectMapping(batch);
            _effectsDirty = false;
        }

        if (_targetDeviceDirty)
        {
            // A listener not owned by the local user is unbound from any device. Unknown targets
            // also bind null.
            if (!IsLocalUserOutput)
            {
                NativeListener.BindToDevice(null);
            }
            else
            {
                NativeListener.BindToDevice(TargetOutput.Value switch
                {
                    ListenerTarget.Default => AudioSystem.PrimaryOutput,
                    ListenerTarget.StreamingCamera => AudioSystem.StreamingOutput,
                    _ => null,
                });
            }
            _targetDeviceDirty = false;
        }
    }

	// Reuses mixers of effects still listed, creates mixers for new ones, drops mappings of
	// removed ones, then links the mixers in list order and attaches the first to the effects
	// inlet. Example: effects [A, null, B] give A→B with B's next set to null.
	private void UpdateEffectMapping(ChangesBatch batch)
	{
		List<DSP_Mixer> nativeEffects = Pool.BorrowList<DSP_Mixer>();
		HashSet<AudioDSP_Effect> unusedEffects = new HashSet<AudioDSP_Effect>();

		// Mark all effects as unused at first
		foreach (var pair in _mappedEffects)
		{
			unusedEffects.Add(pair.Key);
		}
		foreach (var effect in Effects)
		{
			// Skip null effects
			if (effect == null) continue;

			// Create mapping if missing, otherwise remove it from unused list
			if (!_mappedEffects.TryGetValue(effect, out DSP_Mixer mapping))
			{
				mapping = new DSP_Mixer(Audio.Space, effect.Filter);
				_mappedEffects.Add(effect, mapping);
			}
			else
			{
				unusedEffects.Remove(effect);
			}
			nativeEffects.Add(mapping);
		}

		// Clear mapping for unused effects
		foreach (var effect in unusedEffects)
		{
			_mappedEffects.Remove(effect);
		}
		Pool.Return(ref unusedEffects);

		// Create chain between native effect wrappers for the assigned internal effects
		if (nativeEffects.Count == 0)
		{
			// An empty or all-null list attaches no mixer.
			NativeListener.MapMixer(batch, Audio.EffectsInlet, null);
		}
		else
		{
			for (int i = 0; i < nativeEffects.Count - 1; ++i)
			{
				nativeEffects[i].SetNext(batch, nativeEffects[i + 1]);
			}
			nativeEffects[nativeEffects.Count - 1].SetNext(batch, null);
			NativeListener.MapMixer(batch, Audio.EffectsInlet, nativeEffects[0]);
		}
		Pool.Return(ref nativeEffects);
	}

	public void Read<S>(Span<S> buffer, AudioSimulator system) where S : unmanaged, IAudioSample<S>
	{
		if (!IsActive)
		{
            buffer.Fill(default);
            return;
        }

        var stereoBuffer = NativeListener.CurrentBuffer.AsStereoBuffer();
        // A length mismatch gives silence rather than a partial copy.
        if (stereoBuffer.Length != buffer.Length)
        {
            buffer.Fill(default);
            return;
        }

        // Copy audio samples
        stereoBuffer.CopySamples(buffer);
	}
}
