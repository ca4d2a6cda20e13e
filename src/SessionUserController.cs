/*
 * Builds and maintains one row in a session user list: a name label with badge sprites, a local
 * volume slider, and a set of action buttons for one user. Create lays out the row, adds badges
 * known from the user's device and platform, and starts an asynchronous cloud lookup whose result
 * appends more badges. Badges only accumulate as markup in _cachedUserName, and UpdateName is what
 * writes that text to the label. OnCommonUpdate keeps the slider and the user's LocalVolume in
 * step and re-evaluates which buttons are enabled. Each button handler returns early unless this
 * component lives in the userspace world, and queues world-changing actions on the target user's
 * world.
 */
using System;
using System.Linq;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;
using SkyFrost.Base;
using UserTags = SkyFrost.Base.UserTags;

namespace FenrefenEngine;

/// <summary>
/// Controls a UI line that represents a user present in the session and encapsulates respective actions
/// </summary>
[Category("Hidden")]
public class SessionUserController : Component, IUpdatedFlag
{
	/// <summary>
	/// Horizontal advance given to every badge sprite added to the badge font, including custom
	/// badges added later.
	/// </summary>
	public const float BADGE_ADVANCE = 1.25f;

	public override bool UserspaceOnly => true;
	public static int HEIGHT => 24;

	public User TargetUser { get; private set; }
	public SkyFrost.Base.User CloudData { get; private set; }

	private string _cachedUserName;
	private float _preMuteVolume;

	protected readonly SyncRef<FenrefenEngine.UIX.Text> _name;
	protected readonly SyncRef<FenrefenEngine.UIX.Slider<float>> _slider;
	protected readonly SyncRef<FenrefenEngine.UIX.Button> _mute;
	protected readonly SyncRef<FenrefenEngine.UIX.Button> _jump;
	protected readonly SyncRef<FenrefenEngine.UIX.Button> _respawn;
	protected readonly SyncRef<FenrefenEngine.UIX.Button> _silence;
	protected readonly SyncRef<FenrefenEngine.UIX.Button> _kick;
	protected readonly SyncRef<FenrefenEngine.UIX.Button> _ban;
	
	private bool? _lastIsPresent;
	
	bool IUpdatedFlag.Updated { get; set; }

	// for cloud badges
	public FontCollection GetBadgeFontCollection()
	{
		// Shared per world under one name, so every row reuses the same collection. Font set 0 is
		// the default font and font set 1 is the sprite font, and AddBadge(Uri, ...) depends on
		// that index.
		return SharedComponents.GetSharedComponentOrCreate<FontCollection>(World, "SessionBadgeFontCollection",
			collection => {
				var font = World.RootSlot.AttachComponent<DynamicSpriteFont>();
				font.MaxSize.Value = 64;
				font.AddSprite("host", OfficialAssets.Graphics.Badges.Host, BADGE_ADVANCE);
				font.AddSprite("mobile", OfficialAssets.Graphics.Badges.Mobile, BADGE_ADVANCE);
				font.AddSprite("linux", OfficialAssets.Graphics.Badges.Linux, BADGE_ADVANCE);
				font.AddSprite("headless", OfficialAssets.Graphics.Badges.Headless, BADGE_ADVANCE);
				// cloud badges
				font.AddSprite("team", OfficialAssets.Graphics.Badges.Team, BADGE_ADVANCE);
				font.AddSprite("moderator", OfficialAssets.Graphics.Badges.Moderator, BADGE_ADVANCE);
				font.AddSprite("mentor", OfficialAssets.Graphics.Badges.Mentor, BADGE_ADVANCE);
				font.AddSprite("translator", OfficialAssets.Graphics.Badges.Translator, BADGE_ADVANCE);
				font.AddSprite("hearing_impaired", OfficialAssets.Graphics.Badges.HearingImpaired, BADGE_ADVANCE);
				font.AddSprite("visually_impaired", OfficialAssets.Graphics.Badges.VisionImpaired, BADGE_ADVANCE);
				font.AddSprite("color_vision_deficiency", OfficialAssets.Graphics.Badges.ColorVisionDeficiency, BADGE_ADVANCE);
				font.AddSprite("speech_impaired", OfficialAssets.Graphics.Badges.SpeechImpaired, BADGE_ADVANCE);
				font.AddSprite("festa3", OfficialAssets.Graphics.Badges.Festa3, BADGE_ADVANCE);
				font.AddSprite("supporter", OfficialAssets.Graphics.Badges.Supporter, BADGE_ADVANCE);
				font.AddSprite("baguette", OfficialAssets.Graphics.Badges.Baguette, BADGE_ADVANCE);

				collection.FontSets.Add(TextRenderHelper.GetDefaultFont(World));
				collection.FontSets.Add(font);
			});
	}

	/// <summary>
	/// The user ID arrives as the button's argument, so the static handler needs no instance state
	/// and runs the profile opening in the userspace world.
	/// </summary>
	[SyncMethod(typeof(ButtonEventHandler<string>), null)]
	private static void OpenUserProfile(IButton button, ButtonEventData eventData, string userId)
	{
		Userspace.UserspaceWorld?.RunSynchronously(() =>
		{
			Userspace.UserspaceWorld.GetRadiantDash().OpenContact(userId);
		});
	}

	public static SessionUserController Create(User user, FenrefenEngine.UIX.UIBuilder ui)
	{
		ui.Style.MinHeight = HEIGHT;
		var root = ui.Panel();
		var controller = root.Slot.AttachComponent<SessionUserController>();
		controller.TargetUser = user;
		// Splits the row into five columns: name 0.3, gap, slider 0.2, gap, buttons 0.4. Only
		// columns 0, 2 and 4 get content.
		var layout = ui.SplitHorizontally(0.3f, 0.01f, 0.2f, 0.01f, 0.4f);

		// The noparse tags stop rich-text markup inside a user name from being interpreted. The
		// trailing space separates the name from badge sprites appended later.
		controller._cachedUserName = "<noparse>" + user.UserName + "</noparse> ";

		ui.ForceNext = layout[0];
		var userNameText = ui.Text(controller._cachedUserName, true, Alignment.MiddleLeft, true).Slot;
		controller._name.Target = userNameText.GetComponent<FenrefenEngine.UIX.Text>();
		
		// add user profile button
		if (user.UserID != null)
		{
			var button = userNameText.AttachComponent<FenrefenEngine.UIX.Button>();
			var colorDriver = button.ColorDrivers.Add();
			colorDriver.ColorDrive.Target = userNameText.GetComponent<FenrefenEngine.UIX.Text>().Color;
			RadiantUI_Constants.SetupLabelDriverColors(colorDriver);

			button.SetupAction(OpenUserProfile, user.UserID);
		}

		ui.ForceNext = layout[2];
		// The slider runs from 0 to 2 with an initial value of 0. The first OnCommonUpdate
		// overwrites that value with the user's LocalVolume.
		controller._slider.Target = ui.Slider(HEIGHT, 0f, 0f, 2f);

		ui.NestInto(layout[4]);
		ui.HorizontalLayout(4);
		ui.Style.MinWidth = 32f;
		controller._mute.Target = ui.Button(LocaleHelper.AsLocaleKey("User.Actions.Mute"), controller.OnMute);
		controller._jump.Target = ui.Button(LocaleHelper.AsLocaleKey("User.Actions.Jump"), controller.OnJump);
		controller._respawn.Target = ui.Button(LocaleHelper.AsLocaleKey("User.Actions.Respawn"), controller.OnRespawn);
		controller._silence.Target = ui.Button(LocaleHelper.AsLocaleKey("User.Actions.Silence"), controller.OnSilence);
		controller._kick.Target = ui.Button(LocaleHelper.AsLocaleKey("User.Actions.Kick"), controller.OnKick);
		controller._ban.Target = ui.Button(LocaleHelper.AsLocaleKey("User.Actions.Ban"), controller.OnBan);
		
		ui.NestOut();
		ui.NestOut();

		// These calls only append sprite markup. The label shows them once UpdateName runs, at the
		// latest on the first update, because _lastIsPresent starts as null.
		if (user.IsHost)
		{
			controller.AddBadge("host");
		}

		if (user.Platform.IsMobilePlatform())
		{
			controller.AddBadge("mobile");
		}

		if (user.Platform == Platform.Linux)
		{
			controller.AddBadge("linux");
		}

		if (user.HeadDevice == HeadOutputDevice.Headless)
		{
			controller.AddBadge("headless");
		}
		
		// The lookup finishes after Create has returned. On a failed result no cloud badges are
		// added and CloudData stays unset.
		if (user.UserID != null) {
			controller.StartTask(async () => {
				var cloudResult = await controller.Cloud.Users.GetUserCached(user.UserID);
				if (cloudResult.IsOK)
				{
					controller.SetCloudData(cloudResult.Entity);
				}
			});
		}
		
		return controller;
	}

	/// <summary>
	/// Appends badges in a fixed order: role and accessibility tags, then custom badges, then date
	/// and supporter badges. UpdateName is called last so the label reflects everything appended.
	/// </summary>
	private void SetCloudData(SkyFrost.Base.User data)
	{
		this.CloudData = data;
		if (data.Tags != null)
		{
			if (data.Tags.Contains(UserTags.Team))
			{
				AddBadge("team");
			}
			if (data.Tags.Contains(UserTags.Moderator))
			{
				AddBadge("moderator");
			}
			if (data.Tags.Contains(UserTags.Mentor))
			{
				AddBadge("mentor");
			}
			if (data.Tags.Contains(UserTags.Translator))
			{
				AddBadge("translator");
			}
			if (data.Tags.Contains(UserTags.HearingImpaired))
			{
				AddBadge("hearing_impaired");
			}
			if (data.Tags.Contains(UserTags.VisuallyImpaired))
			{
				AddBadge("visually_impaired");
			}
			if (data.Tags.Contains(UserTags.ColorBlind))
			{
				AddBadge("color_vision_deficiency");
			}
			if (data.Tags.Contains(UserTags.Mute))
			{
				AddBadge("speech_impaired");
			}
			foreach (string tag in data.Tags)
			{
				// A tag that maps to a custom badge gets a sprite keyed "custom_" plus the tag,
				// loaded from the asset URL produced for it.
				string customBadge = UserTags.GetCustomBadge(tag, out bool pointFiltering);
				if (customBadge != null)
				{
					AddBadge(Cloud.Assets.GenerateURL(customBadge), "custom_" + tag, pointFiltering);
				}
			}
		}
		if (data is not null)
		{
			// The badge appears when today's local day and month equal the earliest registration's
			// day and month in a different year, so it never shows within the registration year
			// itself.
			var regDate = data.EarliestRegistrationDate.ToLocalTime();
			var timeNow = DateTime.Now;
			if (regDate.Year != timeNow.Year && regDate.Day == timeNow.Day && regDate.Month == timeNow.Month)
			{
				AddBadge("baguette");
			}
		}
		if (data?.HasSupported == true)
		{
			AddBadge("supporter");
		}
		UpdateName();
	}

	/// <summary>
	/// Only extends the cached markup. The caller must invoke UpdateName for the change to appear.
	/// </summary>
	private void AddBadge(string spriteName)
	{
		_cachedUserName += $"<sprite name=\"{spriteName}\">";
	}
	
	/// <summary>
	/// The sprite is registered in the shared font only the first time a key is seen. Rows for
	/// other users with the same tag reuse it.
	/// </summary>
	private void AddBadge(Uri badge, string key, bool pointFiltering = false)
	{
		var sharedBadgeFont = GetBadgeFontCollection();
		var badges = sharedBadgeFont.FontSets[1] as DynamicSpriteFont;
		if (!badges.HasSprite(key)) {
			badges.AddSprite(key, badge, BADGE_ADVANCE);
		}

		_cachedUserName += $"<sprite name=\"{key}\">";
	}

	/// <summary>
	/// Bold marks the host and italics mark a user not present in the world. For example, an absent
	/// host renders as "&lt;i&gt;&lt;b&gt;name&lt;/b&gt;&lt;/i&gt;". Recording _lastIsPresent stops
	/// OnCommonUpdate from rebuilding the text every frame.
	/// </summary>
	private void UpdateName()
	{
		var name = _cachedUserName;
		if (TargetUser.IsHost)
		{
			name = "<b>" + name + "</b>";
		}

		if (!TargetUser.IsPresentInWorld)
		{
			name = "<i>" + name + "</i>";
		}
		_name.Target.Content.Value = name;
		_name.Target.Font.Target = GetBadgeFontCollection();
		_lastIsPresent = TargetUser.IsPresentInWorld;
	}

	protected override void OnCommonUpdate()
	{
		bool isPresent = TargetUser.IsPresentInWorld;
		if (isPresent != _lastIsPresent)
		{
			UpdateName();
		}
		
		// The volume syncs in both directions. If LocalVolume changed since the last frame it wins
		// and moves the slider; otherwise a moved slider is written back. For example, with last
		// and current both 1 and the slider dragged to 0.5, LocalVolume becomes 0.5 and
		// _lastUserVolume becomes 0.5.
		var last = _lastUserVolume;
		var current = TargetUser.LocalVolume;
		if (current != last)
		{
			_slider.Target.Value.Value = current;
			_lastUserVolume = current;
		}
		else if (_slider.Target.Value.Value != current)
		{
			TargetUser.LocalVolume = _slider.Target.Value.Value;
			_lastUserVolume = _slider.Target.Value.Value;
		}

		var targetUser = TargetUser;
		// Jumping is disabled while the local user's locomotion is suppressed. A missing root or
		// controller counts as not suppressed.
		var isSupressed =
			TargetUser.World.LocalUser.Root?.GetRegisteredComponent<LocomotionController>()?.IsSupressed ?? false;
		
		_mute.Target.Enabled = !targetUser.IsLocalUser;
		
		_jump.Target.Enabled = !targetUser.IsLocalUser && !isSupressed && targetUser.CanJumpToUser();
		_respawn.Target.Enabled = targetUser.IsLocalUser || targetUser.CanRespawn();
		_kick.Target.Enabled = !targetUser.IsHost && targetUser.World.LocalUser.CanKick();
		_silence.Target.Enabled = !targetUser.IsHost && targetUser.World.LocalUser.CanSilence() && !targetUser.IsLocalUser;
		_ban.Target.Enabled = !targetUser.IsHost && targetUser.World.LocalUser.CanBan() && !targetUser.IsLocalUser;
		
		// The silence color is only refreshed while silencing is allowed. Otherwise the button
		// keeps whatever color it last had.
		if (!targetUser.IsHost && targetUser.World.LocalUser.CanSilence() && !targetUser.IsLocalUser)
		{
			_silence.Target.SetColors(targetUser.IsSilenced ? RadiantUI_Constants.HIGHLIGHT_COLOR : RadiantUI_Constants.BUTTON_COLOR);
		}
	}

	[SyncMethod(typeof(ButtonEventHandler), null)]
	private void OnMute(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld) return;

		// Toggles mute. A volume of 0 is restored to the stored pre-mute volume, or to 1 if none
		// was stored. For example, muting at 0.6 stores 0.6 and sets 0, and the next press
		// restores 0.6.
		if (MathX.Approximately(TargetUser.LocalVolume, 0))
		{
			// Unmute code
			if (MathX.Approximately(_preMuteVolume, 0))
			{
				TargetUser.LocalVolume = 1;
			}
			else
			{
				TargetUser.LocalVolume = _preMuteVolume;
			}
		}
		else
		{
			// Mute code
			_preMuteVolume = TargetUser.LocalVolume;
			TargetUser.LocalVolume = 0;
		}
	}

	[SyncMethod(typeof(ButtonEventHandler), null)]
	private void OnJump(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld) return;

		// the world needs to be aware of something here, so we run this on world thread
		TargetUser.World.RunSynchronously(() => {
			// Checked inside the queued action because the target may have lost its root between
			// the click and execution.
			if (TargetUser.Root == null) return;
			
			var localRoot = TargetUser.World.LocalUser.Root;
			localRoot?.JumpToPoint(TargetUser.Root.HeadPosition);
		});
	}

	[SyncMethod(typeof(ButtonEventHandler), null)]
	private void OnRespawn(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld) return;
		
		// require confirmation
		if (!button.Confirm(LocaleHelper.GetLocalized(this, "General.Confirm", "<color=#a00>{0}</color>"))) return;
		
		TargetUser.World.RunSynchronously(() => {
			// Respawning works by destroying the target's root slot while keeping its assets.
			TargetUser.Root?.Slot?.DestroyPreservingAssets();
		});
	}

	[SyncMethod(typeof(ButtonEventHandler), null)]
	private void OnSilence(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld) return;
		
		TargetUser.World.RunSynchronously(() => {
			// Reading and flipping the flag together on the world thread makes each press invert
			// the state current at execution time.
			TargetUser.IsSilenced = !TargetUser.IsSilenced;
		});
	}

	[SyncMethod(typeof(ButtonEventHandler), null)]
	private void OnKick(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld) return;
		
		// require confirmation
		if (!button.Confirm(LocaleHelper.GetLocalized(this, "General.Confirm", "<color=#a00>{0}</color>"))) return;
		
		TargetUser.World.RunSynchronously(() => {
			// Besides removing the user, the kick also revokes their invite.
			TargetUser.Kick(User.KickRequestState.KickAndRevokeInvite);
		});
	}

	[SyncMethod(typeof(ButtonEventHandler), null)]
	private void OnBan(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld) return;
		
		// require confirmation
		if (!button.Confirm(LocaleHelper.GetLocalized(this, "General.Confirm", "<color=#a00>{0}</color>"))) return;
		
		TargetUser.World.RunSynchronously(() => {
			TargetUser.Ban();
		});
	}

	/// <summary>
	/// Starts at -1, which differs from any volume in the slider's 0 to 2 range, so the first
	/// update copies LocalVolume onto the slider.
	/// </summary>
	private float _lastUserVolume = -1;
}
