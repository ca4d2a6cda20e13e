using Elements.Core;
using System;
using System.Collections.Generic;
using Elements.Data;
using FenrefenEngine.Store;
using Awwdio;

namespace FenrefenEngine
{
	public class AudioManager : IDisposable
	{
		public AudioSystem Audio => World.Engine.AudioSystem;

		public Awwdio.AudioSimulator Simulator => Audio.Simulator;

		public Awwdio.AudioSpace Space => _space;

		public World World { get; private set; }

		internal Awwdio.AudioInlet EffectsInlet { get; private set; }

		public float3 LastPrimaryEarPosition { get; private set; }

		public floatQ LastPrimaryEarRotation { get; private set; } = floatQ.Identity;

		public float3 LastPrimaryEarScale { get; private set; } = float3.One;

		public IReadOnlyList<AudioListener> Listeners => _listeners;

		private Awwdio.AudioSpace _space;
		private bool _spaceActive = false;

		private List<AudioListener> _listeners = new List<AudioListener>();
		private HashSet<AudioOutput> _outputs = new HashSet<AudioOutput>();
		private List<AudioOutput> _outputsToAddOrRemove = new List<AudioOutput>();
		private List<AudioOutput> _outputsToUpdate = new List<AudioOutput>();
		private List<AudioDSP_Effect> _effectsToUpdate = new List<AudioDSP_Effect>();

		private bool _updateAllListenerExclusionLists;

		public AudioManager(World world)
		{
			this.World = world;

			// Create space for this world (activated only while the world is in focus)
			_space = Simulator.AddSpace(false);

			// Create utility inlet for effects mixing
			EffectsInlet = _space.AddAudioInlet();

			Audio.AudioUpdate += World.UpdateManager.RunAudioUpdates;
			Audio.AudioInputAdded += AudioConfigurationChanged;
			Audio.DefaultAudioInputChanged += AudioConfigurationChanged;
		}

		// Devices come and go on their drivers' threads; the world hears of it on its own.
		private void AudioConfigurationChanged(AudioInput input)
		{
			World.RunSynchronously(World.UpdateManager.RunAudioConfigurationChanged);
		}

		public void Update()
		{
			// Unfocused worlds apply no changes, so queued outputs and effects wait until focus
			// returns.
			if (!EnsureActive()) return;

			// Begin a set of changes
			var batch = _space.BeginChangesBatch();

			// Update listeners
			UpdateListeners(batch);

			// Update audio outputs
			UpdateAudioOutputs(batch);

			// Update audio effects
			UpdateAudioEffects(batch);

			// Finalize changes
			_space.FinishChangesBatch(batch);
		}

		internal void RegisterOutputToAddRemove(AudioOutput output)
		{
			_outputsToAddOrRemove.Add(output);
		}

		internal void RegisterUpdatedOutput(AudioOutput output)
		{
			_outputsToUpdate.Add(output);
		}

		internal void RegisterUpdatedEffect(AudioDSP_Effect effect)
		{
			_effectsToUpdate.Add(effect);
		}

		internal void RegisterListener(AudioListener listener)
		{
			_listeners.Add(listener);
        }

		internal void UnregisterListener(AudioListener listener)
		{
			_listeners.Remove(listener);
			// Native listener must be removed from the space before the link is cleared, since
			// removal needs the reference.
			if (listener.IsRegistered)
			{
				_space.RemoveListener(listener.NativeListener);
				listener.ClearNativeListener();
			}
		}

		internal void RegisterOutput(AudioOutput output)
		{
			_outputs.Add(output);
		}

		internal void UnregisterOutput(AudioOutput output)
		{
			_outputs.Remove(output);
		}

		private bool EnsureActive()
		{
			// Overlay and private overlay worlds are audible alongside the focused one.
			bool shouldBeActive = World.Focus == World.WorldFocus.Focused || World.Focus == World.WorldFocus.Overlay || World.Focus == World.WorldFocus.PrivateOverlay;
			if (_spaceActive != shouldBeActive)
			{
                _spaceActive = shouldBeActive;
                if (shouldBeActive)
					Simulator.ActivateSpace(_space);
				else
					Simulator.DeactivateSpace(_space);
			}
			return shouldBeActive;
        }

		private void UpdateListeners(ChangesBatch batch)
		{
			bool foundPrimary = false, foundSecondary = false;

            // The primary ear is the user root's primary listener; until that is seen, the first
            // active listener stands in, and a later primary overrides it.
            foreach (var listener in _listeners)
			{
				if (listener.ShouldBeActive)
				{
					// Listener should be active -> make sure it is allocated
					if (!listener.IsRegistered)
					{
						// Allocate our native part and link it
						var nativeListener = Space.AddListener();
						listener.LinkNativeListener(nativeListener);

						// Flag exclusion lists to be updated
						_updateAllListenerExclusionLists = true;
					}

					listener.UpdateNativeListener(batch);

					// Update primary and secondary outputs

					bool isPrimaryListener = listener == World.LocalUser.Root?.PrimaryListener.Target;
					bool updatePosition = false;
					if (isPrimaryListener)
					{
						updatePosition = true;
						foundPrimary = true;
					}
					else if (!foundPrimary && !foundSecondary)
					{
						updatePosition = true;
						foundSecondary = true;
                    }
					if (updatePosition)
					{
						LastPrimaryEarPosition = listener.Slot.GlobalPosition;
						LastPrimaryEarRotation = listener.Slot.GlobalRotation;
						LastPrimaryEarScale = listener.Slot.GlobalScale;
					}
				}
				else if (listener.IsRegistered)
				{
					_space.RemoveListener(listener.NativeListener);
					listener.ClearNativeListener();

					// Flag exclusion lists to be updated
					_updateAllListenerExclusionLists = true;
				}
			}
        }

		private void UpdateAudioOutputs(ChangesBatch batch)
		{
			// Handle allocation/deallocation
			foreach (var output in _outputsToAddOrRemove)
			{
				bool shouldBeActive = output.ShouldBeEnabled;
				// An output queued several times or toggled back before processing ends already in
				// the right state, so only the flag is cleared.
				if (shouldBeActive == output.IsRegistered)
				{
					// Flag overridden (e.g. allocated and then disposed)
					output.ClearAdditionRemovalFlag();
					continue;
				}

				if (shouldBeActive)
				{
					// Allocate our native part and link it
					var nativeListener = _space.AddOutput();
					output.LinkNativeOutput(nativeListener);
				}
				else
				{
					// Deallocate our native part and unlink it
					_space.RemoveOutput(output.NativeOutput);
					output.ClearNativeOutput();
				}
			}

			// Update transforms, filters, sources                                             // Skip exclusion list update if we're updating all of them anyways...
			foreach (var output in _outputsToUpdate) output.UpdateNativeOutput(batch, !_updateAllListenerExclusionLists);

			// Fully update exclusion lists if requested
			if (_updateAllListenerExclusionLists)
			{
				foreach (var output in _outputs)
				{
					// We can only update though if the output is registered
					if (output.IsRegistered)
						output.UpdateExcludedListeners(batch);
                }

				// Clear flag
				_updateAllListenerExclusionLists = false;
			}

			// Both queues are emptied only after processing; registrations made during this pass
			// are dropped.
			_outputsToAddOrRemove.Clear();
			_outputsToUpdate.Clear();
		}

		private void UpdateAudioEffects(ChangesBatch batch)
		{
			// Update all changed filters
			foreach (var effect in _effectsToUpdate)
			{
                effect.Update(batch);
			}

			_effectsToUpdate.Clear();
		}

		public void Dispose()
		{
			// Listeners and outputs still linked are not unlinked here; their native parts go with
			// the space.
			Audio.AudioUpdate -= World.UpdateManager.RunAudioUpdates;
			Audio.AudioInputAdded -= AudioConfigurationChanged;
			Audio.DefaultAudioInputChanged -= AudioConfigurationChanged;
			Simulator.RemoveSpace(_space);
		}
	}
}
