/*
 * Builds and drives one row of camera control UI for a single user: a name label, local voice
 * override buttons, a local volume slider, camera group mode buttons, an operator toggle and a
 * framing target button. OnAttach creates the widgets and stores them in the synced references.
 * Button handlers write either to the target user's local overrides or to the linked camera
 * control. Each common update reads those values back to recolor the buttons. The row thus only
 * reflects state held elsewhere, and the slider is kept in two-way sync with the user's local
 * volume.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class InteractiveCameraUserItem : Component
{
	// A plain field rather than a synced one; every handler and update dereferences it, so it must
	// be set before the row updates or is clicked.
	public User TargetUser;

	public readonly SyncRef<InteractiveCameraControl> Control;

	protected readonly SyncRef<Text> _username;

	protected readonly SyncRef<Button> _voiceDefault;

	protected readonly SyncRef<Button> _voiceMute;

	protected readonly SyncRef<Button> _voiceShout;

	protected readonly SyncRef<Button> _voiceBroadcast;

	protected readonly SyncRef<Button> _groupAuto;

	protected readonly SyncRef<Button> _groupExclude;

	protected readonly SyncRef<Button> _groupInclude;

	protected readonly SyncRef<Button> _cameraOperator;

	protected readonly SyncRef<FenrefenEngine.UIX.Button> _framingTarget;

	protected readonly SyncRef<FenrefenEngine.UIX.Slider<float>> _volumeSlider;

	// Last volume seen on either side. It is null until the first update, which guarantees that
	// update copies the user's volume into the slider.
	private float? _lastUserVolume;

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder uIBuilder = new UIBuilder(base.Slot);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		// The left fifth holds the username; the rest is a horizontal strip of fixed-width items.
		uIBuilder.SplitHorizontally(0.2f, out var first, out var second);
		uIBuilder.ForceNext = first;
		_username.Target = uIBuilder.Text("---");
		uIBuilder.NestInto(second);
		uIBuilder.HorizontalLayout(4f);
		uIBuilder.FitContent(SizeFit.PreferredSize, SizeFit.Disabled);
		uIBuilder.Style.PreferredWidth = 32f;
		// Min width is copied from preferred width after each change so items keep their size when
		// the strip is short of room.
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		// Empty label; OnCommonUpdate shows this button's state by color alone.
		_voiceDefault.Target = uIBuilder.Button("", (ButtonEventHandler)OnVoiceDefault);
		_voiceMute.Target = uIBuilder.Button(VoiceHelper.GetIcon(VoiceMode.Mute), (ButtonEventHandler)OnVoiceMute);
		_voiceShout.Target = uIBuilder.Button(VoiceHelper.GetIcon(VoiceMode.Shout), (ButtonEventHandler)OnVoiceShout);
		_voiceBroadcast.Target = uIBuilder.Button(VoiceHelper.GetIcon(VoiceMode.Broadcast), (ButtonEventHandler)OnVoiceBroadcast);
		uIBuilder.Style.PreferredWidth = 192f;
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		_volumeSlider.Target = uIBuilder.Slider(32f);
		// Narrow dark images act as separators between the groups of controls.
		uIBuilder.Style.PreferredWidth = 4f;
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		uIBuilder.Image(colorX.Black.SetA(0.73f));
		uIBuilder.Style.PreferredWidth = 32f;
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		_groupExclude.Target = uIBuilder.Button(OfficialAssets.Common.Icons.Denied, (ButtonEventHandler)OnGroupExclude);
		_groupAuto.Target = uIBuilder.Button(OfficialAssets.Common.Icons.Toggle, (ButtonEventHandler)OnGroupAuto);
		_groupInclude.Target = uIBuilder.Button(OfficialAssets.Common.Icons.Circle, (ButtonEventHandler)OnGroupInclude);
		uIBuilder.Style.PreferredWidth = 4f;
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		uIBuilder.Image(colorX.Black.SetA(0.73f));
		uIBuilder.Style.PreferredWidth = 32f;
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		_cameraOperator.Target = uIBuilder.Button(OfficialAssets.Common.Icons.Gear, (ButtonEventHandler)OnToggleOperator);
		uIBuilder.Style.PreferredWidth = 4f;
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		uIBuilder.Image(colorX.Black.SetA(0.73f));
		uIBuilder.Style.PreferredWidth = 32f;
		uIBuilder.Style.MinWidth = uIBuilder.Style.PreferredWidth;
		_framingTarget.Target = uIBuilder.Button(OfficialAssets.Common.Icons.Eye, new ButtonEventHandler(OnSetFramingTarget));
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnVoiceDefault(IButton button, ButtonEventData eventData)
	{
		// Null clears the local override instead of choosing a mode.
		TargetUser.LocalVoiceModeOverride = null;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnVoiceMute(IButton button, ButtonEventData eventData)
	{
		TargetUser.LocalVoiceModeOverride = VoiceMode.Mute;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnVoiceShout(IButton button, ButtonEventData eventData)
	{
		TargetUser.LocalVoiceModeOverride = VoiceMode.Shout;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnVoiceBroadcast(IButton button, ButtonEventData eventData)
	{
		TargetUser.LocalVoiceModeOverride = VoiceMode.Broadcast;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnGroupExclude(IButton button, ButtonEventData eventData)
	{
		Control.Target.SetUserGroupMode(TargetUser, InteractiveCameraControl.GroupMode.Exclude);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnGroupAuto(IButton button, ButtonEventData eventData)
	{
		Control.Target.SetUserGroupMode(TargetUser, InteractiveCameraControl.GroupMode.Auto);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnGroupInclude(IButton button, ButtonEventData eventData)
	{
		Control.Target.SetUserGroupMode(TargetUser, InteractiveCameraControl.GroupMode.Include);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnToggleOperator(IButton button, ButtonEventData eventData)
	{
		// Flips whatever operator state the control currently reports for this user.
		Control.Target.SetCameraOperator(TargetUser, !Control.Target.IsCameraOperator(TargetUser));
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetFramingTarget(IButton button, ButtonEventData eventData)
	{
		if (TargetUser.IsLocalUser)
		{
			// If toggling on local user, clear the framing target to frame local user
			Control.Target.FramingTargetOverride.Value = null;
		}
		else
		{
			// Set framing target to this user
			Control.Target.FramingTargetOverride.Value = TargetUser.UserID ?? TargetUser.MachineID;
		}
	}

	protected override void OnCommonUpdate()
	{
		// Stops refreshing once the user is gone, leaving the widgets in their last state.
		if (TargetUser.IsDestroyed)
		{
			return;
		}
		_username.Target.Content.Value = TargetUser.UserName;
		// Lighter gray when any override is active, darker when there is none.
		_voiceDefault.Target.SetColors(TargetUser.LocalVoiceModeOverride.HasValue ? new colorX(0.75f) : new colorX(0.25f));
		_voiceMute.Target.SetColors(GetColor(VoiceMode.Mute));
		_voiceShout.Target.SetColors(GetColor(VoiceMode.Shout));
		_voiceBroadcast.Target.SetColors(GetColor(VoiceMode.Broadcast));
		InteractiveCameraControl.GroupMode userGroupMode = Control.Target.GetUserGroupMode(TargetUser);
		_groupExclude.Target.SetColors(GetColor(colorX.Red, userGroupMode == InteractiveCameraControl.GroupMode.Exclude));
		_groupAuto.Target.SetColors(GetColor(colorX.Cyan, userGroupMode == InteractiveCameraControl.GroupMode.Auto));
		_groupInclude.Target.SetColors(GetColor(colorX.Green, userGroupMode == InteractiveCameraControl.GroupMode.Include));

		// Check if this user is the current framing target
		string framingTargetOverride = Control.Target.FramingTargetOverride.Value;
		bool isFramingTarget = false;
		if (framingTargetOverride == null)
		{
			// If no framing target override, the local user is being framed
			isFramingTarget = TargetUser.IsLocalUser;
		}
		else if (framingTargetOverride.StartsWith("U-"))
		{
			// Framing target is a user ID, check if this user has that ID
			isFramingTarget = TargetUser.UserID == framingTargetOverride;
		}
		else
		{
			// Framing target is a machine ID, check if this user matches
			isFramingTarget = TargetUser.MachineID == framingTargetOverride;
		}

		// Disabled when there is no focused world or when that world disallows framing other
		// users.
		_framingTarget.Target.Enabled = Engine.WorldManager.FocusedWorld?.CanCameraFrameOtherUsers() ?? false;
		_framingTarget.Target.SetColors(isFramingTarget ? new colorX(1f, 0.75f, 0f) : new colorX(0.75f)); // Gold when framing this user

		bool isOperator = Control.Target.IsCameraOperator(TargetUser);
		_cameraOperator.Target.SetColors(isOperator ? new colorX(0f, 0.75f, 1f) : new colorX(0.75f));

		// A change on the user side wins and is pushed into the slider; otherwise a slider edit is
		// pushed to the user. For example, with last 0.5 and user 0.5, dragging the slider to 0.8
		// fails the first test and passes the second, so user volume and last both become 0.8.
		// Checking the user first keeps a stale slider value from overwriting an external change.
		float localVolume = TargetUser.LocalVolume;
		if (localVolume != _lastUserVolume)
		{
			_volumeSlider.Target.Value.Value = localVolume;
			_lastUserVolume = localVolume;
		}
		else if (_volumeSlider.Target.Value.Value != localVolume)
		{
			TargetUser.LocalVolume = _volumeSlider.Target.Value.Value;
			_lastUserVolume = _volumeSlider.Target.Value.Value;
		}
	}

	private colorX GetColor(VoiceMode mode)
	{
		return GetColor(VoiceHelper.GetColor(mode), TargetUser.LocalVoiceModeOverride == mode);
	}

	// Active buttons show the full color, while inactive ones are blended 75% toward white, so red
	// (1,0,0) becomes (1,0.75,0.75).
	private colorX GetColor(colorX baseColor, bool active)
	{
		if (active)
		{
			return baseColor;
		}
		colorX white = colorX.White;
		return MathX.Lerp(ref baseColor, ref white, 0.75f);
	}
}
