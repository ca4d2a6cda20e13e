/*
 * Changes the local user's voice output while this object is held. On grab it saves the Enabled,
 * Spatialize and SpatialBlend values of the first AudioOutput under the local user's root slot,
 * then applies StateOnGrabbed. On release it applies StateOnReleased. The Original state restores
 * the values saved at the last grab, so it depends on a grab having come first, because release
 * never saves anything. When no AudioOutput is found, both handlers do nothing.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Media" })]
public class GrabbableUserVoiceModifier : Component, IGrabEventReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public enum VoiceState
	{
		Original,
		Mute,
		Spatialize,
		Broadcast
	}

	public readonly Sync<VoiceState> StateOnGrabbed;

	public readonly Sync<VoiceState> StateOnReleased;

	protected readonly Sync<bool> _originalEnabled;

	protected readonly Sync<bool> _originalSpatialize;

	protected readonly Sync<float> _originalSpatialBlend;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Only the grab state gets a value here; StateOnReleased is not set.
		StateOnGrabbed.Value = VoiceState.Broadcast;
	}

	public void OnGrabbed(IGrabbable grabbable)
	{
		AudioOutput userAudioOutput = GetUserAudioOutput();
		if (userAudioOutput != null)
		{
			_originalEnabled.Value = userAudioOutput.Enabled;
			_originalSpatialize.Value = userAudioOutput.Spatialize;
			_originalSpatialBlend.Value = userAudioOutput.SpatialBlend;
			SetOutput(userAudioOutput, (VoiceState)StateOnGrabbed);
		}
	}

	public void OnReleased(IGrabbable grabbable)
	{
		AudioOutput userAudioOutput = GetUserAudioOutput();
		if (userAudioOutput != null)
		{
			SetOutput(userAudioOutput, (VoiceState)StateOnReleased);
		}
	}

	private void SetOutput(AudioOutput output, VoiceState state)
	{
		// Mute only turns the output off and leaves the spatial settings as they were, while
		// Spatialize and Broadcast also turn it back on.
		switch (state)
		{
		default:
			return;
		case VoiceState.Original:
			output.Enabled = _originalEnabled;
			output.Spatialize.Value = _originalSpatialize;
			output.SpatialBlend.Value = _originalSpatialBlend;
			break;
		case VoiceState.Spatialize:
			output.Enabled = true;
			output.Spatialize.Value = true;
			output.SpatialBlend.Value = 1f;
			break;
		case VoiceState.Broadcast:
			output.Enabled = true;
			output.Spatialize.Value = false;
			output.SpatialBlend.Value = 0f;
			break;
		case VoiceState.Mute:
			output.Enabled = false;
			break;
		}
	}

	private AudioOutput GetUserAudioOutput()
	{
		return World.LocalUser.Root.Slot.GetComponentInChildren<AudioOutput>();
	}
}
