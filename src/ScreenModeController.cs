/*
 * Handles the userspace dash toggle, microphone mute and push-to-talk, plus an F8 switch of VR
 * mode. Attaching adds an OverlayManager, registers GlobalActions with OnInputUpdate as its
 * callback, and attaches four UI sounds. OnInputUpdate reacts to action presses by changing
 * AudioSystem.IsMuted. OnCommonUpdate notices each mute change and plays the mute or unmute sound,
 * unless push-to-talk caused the change and flagged it through _pressToTalkPressed.
 */
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Userspace")]
[GloballyRegistered]
public class ScreenModeController : Component
{
	protected readonly SyncRef<UserspaceRadiantDash> _dash;

	protected readonly AssetRef<AudioClip> _muteSound;

	protected readonly AssetRef<AudioClip> _unmuteSound;

	protected readonly AssetRef<AudioClip> _startTalkSound;

	protected readonly AssetRef<AudioClip> _stopTalkSound;

	private GlobalActions _actions;

	private bool _cursorUnlockRegistered;

	/// <summary>
	/// Set only when a talk press actually unmuted, so a release after a press made while already
	/// unmuted leaves mute alone.
	/// </summary>
	private bool _talkActive;

	private bool _lastMuted;

	/// <summary>
	/// Tells OnCommonUpdate to skip the mute or unmute sound for the next mute change, since
	/// push-to-talk already played its own start or stop sound.
	/// </summary>
	private bool _pressToTalkPressed;

	public override bool UserspaceOnly => true;

	protected override void OnAttach()
	{
		Slot.AttachComponent<OverlayManager>();
		_actions = new GlobalActions();
		Input.RegisterInputGroup(_actions, this, OnInputUpdate);
		_muteSound.Target = SlotAssets.AttachAudioClip(base.Slot, OfficialAssets.Sounds.RadiantUI.Voice_Muted);
		_unmuteSound.Target = SlotAssets.AttachAudioClip(base.Slot, OfficialAssets.Sounds.RadiantUI.Voice_UnMuted);
		_startTalkSound.Target = SlotAssets.AttachAudioClip(base.Slot, OfficialAssets.Sounds.RadiantUI.Transmit_Start);
		_stopTalkSound.Target = SlotAssets.AttachAudioClip(base.Slot, OfficialAssets.Sounds.RadiantUI.Transmit_End);
	}

	private void OnInputUpdate()
	{
		// The dash is looked up lazily, and until a UserspaceRadiantDash is registered, all input
		// handling is skipped.
		if (_dash.Target == null)
		{
			_dash.Target = World.GetGloballyRegisteredComponent<UserspaceRadiantDash>();
			if (_dash.Target == null)
			{
				return;
			}
		}
		if (_actions.ToggleDash.Pressed)
		{
			_dash.Target.ToggleOpen();
		}
		if (_actions.ToggleDash)
		{
			_actions.SubmitBlocksToGlobal = true;
		}
		if (_actions.ToggleMute.Pressed)
		{
			AudioSystem.IsMuted = !AudioSystem.IsMuted;
		}
		if (_actions.ActivateTalk.Pressed && AudioSystem.IsMuted)
		{
			_talkActive = true;
			AudioSystem.IsMuted = false;
			SlotAssets.PlayOneShot(Slot, _startTalkSound.Target).SetupAsUI();
			_pressToTalkPressed = true;
		}
		if (_actions.ActivateTalk.Released && _talkActive)
		{
			_talkActive = false;
			AudioSystem.IsMuted = true;
			SlotAssets.PlayOneShot(Slot, _stopTalkSound.Target).SetupAsUI();
			_pressToTalkPressed = true;
		}
	}

	protected override void OnCommonUpdate()
	{
		if (InputInterface.GetKeyDown(Renderite.Shared.Key.F8))
		{
			InputInterface.VR_Active = !InputInterface.VR_Active;
		}
		// Acts only on transitions, so the cursor unlock is registered once when VR turns on and
		// unregistered once when it turns off.
		if (InputInterface.VR_Active != _cursorUnlockRegistered)
		{
			if (InputInterface.VR_Active)
			{
				Input.RegisterCursorUnlock(this);
			}
			else
			{
				Input.UnregisterCursorUnlock(this);
			}
			_cursorUnlockRegistered = InputInterface.VR_Active;
		}
		// Example: a talk press unmutes and sets the flag; on the next update the change is seen,
		// no sound plays, and the flag resets to false.
		if (_lastMuted != AudioSystem.IsMuted)
		{
			_lastMuted = AudioSystem.IsMuted;
			if (!_pressToTalkPressed)
			{
				SlotAssets.PlayOneShot(Slot, _lastMuted ? _muteSound.Target : _unmuteSound.Target).SetupAsUI();
			}
			_pressToTalkPressed = false;
		}
	}
}
