/*
 * A dashboard screen that takes the user through a fixed run of setup pages (welcome, language,
 * audio, basic settings, account, start tutorial) while it loads the tutorial world in the
 * background. On attach it opens the userspace radiant dash and locks it, then builds the first
 * page. Each Next press rebuilds the swap region for the next enum value. The background load sets
 * either _tutorialWorld or _tutorialFailed. OnStartTutorial waits for one of them before it
 * focuses the world and closes, and OnDestroy releases the dash locks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Renderite.Shared;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using SkyFrost.Base;
using FenrefenEngine.UIX;
namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public partial class TutorialScreen : RadiantDashScreen
{
	// The order of these members is the page order, because pages advance by adding 1 to the
	// current value.
	public enum Screen
	{
		Welcome,
		Language,
		Audio,
		BasicSettings,
		Account,
		StartTutorial
	}

	public override bool AlwaysSwitchable => true;

	protected readonly SyncRef<SlideSwapRegion> _swapRegion;

	protected readonly Sync<Screen> _currentScreen;

	protected readonly SyncRef<QuantityTextEditorParser<Distance, float>> _heightField;

	protected readonly Sync<bool> _nextEnabled;

	private bool skipped;

	private World _tutorialWorld;

	private bool _tutorialFailed;

	protected override void OnAttach()
	{
		base.OnAttach();
		Icon.Value = OfficialAssets.Graphics.Badges.Team;
		Label.Value = "Welcome";
		Sync<colorX?> syncRef = ActiveColor;
		// Orange is mixed 25% toward white, and that result is then mixed halfway toward black,
		// giving a darkened warm tint.
		colorX a = MathX.Lerp(in colorX.Orange, in colorX.White, 0.25f);
		syncRef.Value = MathX.Lerp(in a, in colorX.Black, 0.5f);
		// The lowest possible order offset places this screen before any sibling with a higher
		// offset.
		base.Slot.OrderOffset = -2147483648L;
		UserspaceRadiantDash globallyRegisteredComponent = base.World.GetGloballyRegisteredComponent<UserspaceRadiantDash>();
		// The dash is forced open, its open state is locked and screen switching is turned off, so
		// the user cannot leave setup; OnStartTutorial and OnDestroy undo these.
		globallyRegisteredComponent.Open = true;
		globallyRegisteredComponent.BlockOpenClose.Value = true;
		globallyRegisteredComponent.ScreenSwitchingEnabled = false;
		globallyRegisteredComponent.SuspendWorkspaces = true;
		UIBuilder uIBuilder = new UIBuilder(ScreenCanvas);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		uIBuilder.Root.AttachComponent<GenericUIContainer>();
		BuildBackground(uIBuilder);
		RectTransform rectTransform = uIBuilder.Panel();
		rectTransform.AddFixedPadding(64f);
		_swapRegion.Target = rectTransform.Slot.AttachComponent<SlideSwapRegion>();
		BuildUI(Screen.Welcome, SlideSwapRegion.Slide.None);
		// The tutorial world starts loading now, so it has time to finish while the user works
		// through the pages.
		BeginLoadingTutorial();
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		// A login or registration from the account dialogs sets CurrentUserID, which moves the
		// user on automatically. After the move the screen is StartTutorial, so this fires only
		// once.
		if (_currentScreen.Value == Screen.Account && base.Engine.Cloud.CurrentUserID != null)
		{
			BuildUI(_currentScreen.Value + 1, SlideSwapRegion.Slide.Left);
		}
		// Edit mode in the focused world, or F2, skips setup, but only from the welcome page. The
		// skipped flag stops the exit and close from repeating on later updates.
		if (_currentScreen.Value == Screen.Welcome && ((base.Engine.WorldManager.FocusedWorld?.LocalUser.EditMode ?? false) || InputInterface.GetKeyDown(Key.F2)) && !skipped)
		{
			UniLog.Log("Skipping tutorial");
			skipped = true;
			if (_tutorialWorld != null)
			{
				Userspace.ExitWorld(_tutorialWorld);
			}
			CloseContainer();
		}
	}

	private void BuildUI(Screen screen, SlideSwapRegion.Slide slide)
	{
		UniLog.Log($"START Build tutorial UI {screen}, Slide: {slide}", in_background_thread: true);
		// Every new page keeps Next disabled for two seconds. OnNext checks the same flag, so fast
		// repeated clicks cannot skip pages.
		_nextEnabled.Value = false;
		RunInSeconds(2f, delegate
		{
			_nextEnabled.Value = true;
		});
		// Swap slides the old content out in the given direction and returns a builder for the
		// new, empty content.
		UIBuilder uIBuilder = _swapRegion.Target.Swap(slide);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		_currentScreen.Value = screen;
		switch (screen)
		{
		case Screen.Welcome:
			BuildWelcomeScreen(uIBuilder);
			break;
		case Screen.Language:
			CreateNextButton(uIBuilder, "General.Next".AsLocaleKey());
			uIBuilder.Panel().AddFixedPadding(64f, 0f, 64f);
			uIBuilder.Root.AttachComponent<LegacyLanguageSelection>();
			break;
		case Screen.Audio:
			CreateNextButton(uIBuilder, "General.Next".AsLocaleKey());
			uIBuilder.Panel().AddFixedPadding(64f, 0f, 64f);
			uIBuilder.Root.AttachComponent<AudioInputDeviceSelection>().SetupAsSettingSelection();
			break;
		case Screen.BasicSettings:
			CreateNextButton(uIBuilder, "General.Next".AsLocaleKey());
			uIBuilder.Panel().AddFixedPadding(64f, 0f, 64f);
			BuildBasicSettingsScreen(uIBuilder);
			break;
		case Screen.Account:
			BuildAccountScreen(uIBuilder);
			break;
		case Screen.StartTutorial:
			BuildStartTutorialScreen(uIBuilder);
			break;
		}
		UniLog.Log($"FINISH Build tutorial UI {screen}, Slide: {slide}", in_background_thread: false);
	}

	private void CreateNextButton(UIBuilder ui, LocaleString label)
	{
		// The footer is 96 units tall. ForceNext puts the button panel in the footer, and the
		// final NestInto sends the caller's later content into the area above it.
		ui.HorizontalFooter(96f, out var footer, out var content);
		ui.ForceNext = footer;
		ui.Panel().AddProportionalPadding(0f, 0.33f, 0f, 0.33f);
		Button button = ui.Button(in label, OnNext);
		// The button's enabled state is driven by _nextEnabled, so it shows the two-second lockout
		// too.
		button.EnabledField.DriveFrom(_nextEnabled);
		button.Label.AutoSizeMax.Value *= 2f;
		ui.NestOut();
		ui.NestInto(content);
	}

	private void BuildWelcomeScreen(UIBuilder ui)
	{
		ui.VerticalLayout(48f);
		ui.Style.MinHeight = 128f;
		Text text = ui.Text("Tutorial.Welcome.Welcome".AsLocaleKey("<b>{0}</b>"));
		text.Color.Value = RadiantUI_Constants.HEADING_COLOR;
		text.AutoSizeMax.Value *= 2f;
		ui.Style.FlexibleHeight = 1f;
		ui.Image(OfficialAssets.Graphics.Logos.AppWordmark, 1024);
		ui.Style.FlexibleHeight = -1f;
		ui.Style.MinHeight = 300f;
		ui.Style.FlexibleHeight = 1f;
		ui.Text("Tutorial.Welcome.Description".AsLocaleKey());
		ui.Style.MinHeight = 160f;
		ui.Panel();
		Button button = ui.Button("Tutorial.Welcome.Begin".AsLocaleKey(), OnNext);
		button.RectTransform.AddProportionalPadding(0f, 0.25f);
		button.Label.AutoSizeMax.Value *= 2f;
		button.EnabledField.DriveFrom(_nextEnabled);
	}

	private void BeginMiniSettingPanel(UIBuilder ui)
	{
		ui.Panel(colorX.Lerp(RadiantUI_Constants.HEADING_COLOR, colorX.Black, 0.8f).SetA(0.9f), ui.Style.ButtonSprite);
	}

	private List<RectTransform> CreateMiniSettingSplit(UIBuilder ui, params float[] ratios)
	{
		List<RectTransform> list = ui.SplitVertically(ratios);
		foreach (RectTransform item in list)
		{
			item.AddFixedPadding(8f);
		}
		return list;
	}

	// Builds one setting row. A ValueField bound to setting S under settingName holds the value,
	// and the row is split 1 : 1.5 : 2 into a name, one button per option and a description text.
	// Each button writes its value into the field and shows the active or inactive tab colour.
	private void BuildMiniSetting<T, S>(UIBuilder ui, LocaleString name, string settingName, T defaultValue, params (LocaleString label, LocaleString description, T value)[] options) where S : SettingComponent<S>, new()
	{
		BeginMiniSettingPanel(ui);
		Sync<T> sync = ui.Root.AttachComponent<ValueField<T>>().Value;
		sync.Value = defaultValue;
		sync.SyncWithSetting<T, S>(settingName);
		List<RectTransform> list = CreateMiniSettingSplit(ui, 1f, 1.5f, 2f);
		ui.ForceNext = list[0];
		ui.Text(in name);
		ui.NestInto(list[1]);
		ui.HorizontalLayout(8f);
		(LocaleString, LocaleString, T)[] array = options;
		foreach (var (item, _, value) in array)
		{
			Button button = ui.Button(in item);
			button.ConvertTintToAdditive();
			button.SetupValueSet(sync, value, new OptionDescription<T>
			{
				color = RadiantUI_Constants.TAB_ACTIVE_BACKGROUND_COLOR
			}, new OptionDescription<T>
			{
				color = RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR
			});
		}
		// The first NestOut leaves the horizontal layout; the second leaves the middle column.
		ui.NestOut();
		ui.NestOut();
		ui.ForceNext = list[2];
		LocaleString label = "";
		Text text = ui.Text(in label);
		// The driver sets the description text from whichever option matches the field's current
		// value.
		ValueOptionDescriptionDriver<T> valueOptionDescriptionDriver = text.Slot.AttachComponent<ValueOptionDescriptionDriver<T>>();
		valueOptionDescriptionDriver.Value.Target = sync;
		valueOptionDescriptionDriver.Label.Target = text.Content;
		array = options;
		for (int i = 0; i < array.Length; i++)
		{
			var (_, optionLabel, val) = array[i];
			// An option whose value equals the DefaultOption's current reference value is written
			// into DefaultOption; every other option adds a new entry.
			ValueOptionDescriptionDriver<T>.Option option = ((!EqualityComparer<T>.Default.Equals(val, valueOptionDescriptionDriver.DefaultOption.ReferenceValue.Value)) ? valueOptionDescriptionDriver.Options.Add() : valueOptionDescriptionDriver.DefaultOption);
			option.ReferenceValue.Value = val;
			option.Label.AssignLocaleString(optionLabel);
		}
		// Closes the nesting still open from the panel and split, so the caller goes on after this
		// row.
		ui.NestOut();
	}

	private void BuildAccountScreen(UIBuilder ui)
	{
		// This is set as soon as the account page is built, before either login button can be
		// used.
		Userspace.DoNotAutoLoadHome = true;
		VerticalLayout verticalLayout = ui.VerticalLayout(32f, 128f);
		verticalLayout.ForceExpandHeight.Value = false;
		verticalLayout.ForceExpandWidth.Value = false;
		// The text size limit is doubled here, halved for the description, then doubled again, so
		// the later buttons use the doubled size.
		ui.Style.TextAutoSizeMax *= 2f;
		ui.Style.ButtonIconPadding *= 2f;
		ui.Style.ButtonTextPadding *= 2f;
		ui.Style.FlexibleHeight = 0f;
		ui.Style.UseZeroMetrics = true;
		ui.Style.Height = 128f;
		ui.Text("Tutorial.Welcome.AccountHeader".AsLocaleKey()).Color.Value = RadiantUI_Constants.HEADING_COLOR;
		ui.Style.Height = 96f;
		ui.Style.TextAutoSizeMax *= 0.5f;
		ui.Text("Tutorial.Welcome.AccountDescription".AsLocaleKey());
		ui.Style.TextAutoSizeMax *= 2f;
		ui.Style.Height = 128f;
		ui.Style.Width = 800f;
		ui.Button(OfficialAssets.Graphics.Icons.General.CreateAccount, "Tutorial.Welcome.AccountCreate".AsLocaleKey(), OnCreateAccount);
		ui.Style.Height = 96f;
		ui.Style.Width = 600f;
		ui.Button("Tutorial.Welcome.AccountLogin".AsLocaleKey(), OnLoginAccount);
		ui.Style.Height = 32f;
		ui.Style.Width = 600f;
		Text text = ui.Text("Tutorial.Welcome.AccountSkip".AsLocaleKey());
		// The skip link is a plain text element with a Button attached to it. Its
		// background-colour setup targets the text colour, so hovering tints the text.
		Button component = ui.Current.AttachComponent<Button>();
		component.SetupBackgroundColor(text.Color);
		component.SetupAction(OnSkipAccount);
	}

	private void BuildStartTutorialScreen(UIBuilder ui)
	{
		ui.Style.TextAutoSizeMax *= 2f;
		ui.VerticalLayout(32f, 128f);
		ui.Style.MinHeight = 128f;
		ui.Text("Tutorial.Welcome.StartTutorialHeader".AsLocaleKey()).Color.Value = RadiantUI_Constants.HEADING_COLOR;
		ui.Style.MinHeight = 96f;
		ui.Style.TextAutoSizeMax *= 0.5f;
		ui.Text("Tutorial.Welcome.StartTutorialDescription".AsLocaleKey());
		ui.Style.TextAutoSizeMax *= 2f;
		ui.Style.MinHeight = 128f;
		ui.Panel();
		ui.Button(OfficialAssets.Graphics.Icons.SessionVisibility.ContactsPlus, "Tutorial.Welcome.StartTutorial".AsLocaleKey(), OnStartTutorial).RectTransform.AddProportionalPadding(0f, 0.1f);
		ui.NestOut();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnNext(IButton button, ButtonEventData eventData)
	{
		// This guard also covers the skip-confirm modal, which calls OnNext directly.
		if (_nextEnabled.Value)
		{
			UniLog.Log("Tutorial OnNext()", in_background_thread: true);
			BuildUI(_currentScreen.Value + 1, SlideSwapRegion.Slide.Left);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnCreateAccount(IButton button, ButtonEventData eventData)
	{
		// The overlay is 0.4 by 0.9 of the screen. RegisterOnly is set in the attach callback, so
		// the dialog opens in registration mode.
		RectTransform overlay = base.Slot.OpenModalOverlay(new float2(0.4f, 0.9f), "Tutorial.Welcome.AccountCreate".AsLocaleKey());
		overlay.Slot.AttachComponent<LoginDialog>(true, delegate(LoginDialog dialog)
		{
			dialog.RegisterOnly.Value = true;
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnLoginAccount(IButton button, ButtonEventData eventData)
	{
		RectTransform overlay = base.Slot.OpenModalOverlay(new float2(0.4f, 0.9f));
		overlay.Slot.AttachComponent<LoginDialog>();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSkipAccount(IButton button, ButtonEventData eventData)
	{
		// Confirming goes straight to the start-tutorial page with no login. Cancel has no action
		// and only closes the dialog.
		base.Slot.OpenModalChoiceDialog("Tutorial.Welcome.AccountSkipHeader".AsLocaleKey(), "Tutorial.Welcome.AccountSkipDescription".AsLocaleKey(), new ModalChoiceItem[2]
		{
			new ModalChoiceItem("Tutorial.Welcome.AccountSkipConfirm".AsLocaleKey(), OfficialAssets.Graphics.Icons.General.Redo, OnNext),
			new ModalChoiceItem("General.Cancel".AsLocaleKey(), OfficialAssets.Graphics.Icons.General.Cancel)
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnStartTutorial(IButton button, ButtonEventData eventData)
	{
		// The dash locks are lifted before the screen closes, so normal dash use comes back in the
		// tutorial world.
		UserspaceRadiantDash globallyRegisteredComponent = base.World.GetGloballyRegisteredComponent<UserspaceRadiantDash>();
		globallyRegisteredComponent.BlockOpenClose.Value = false;
		globallyRegisteredComponent.ScreenSwitchingEnabled = true;
		globallyRegisteredComponent.Open = false;
		StartGlobalTask(async delegate
		{
			// Polls once per engine update until the background load reports either a world or a
			// failure.
			while (_tutorialWorld == null && !_tutorialFailed)
			{
				await default(NextUpdate);
			}
			if (_tutorialWorld != null)
			{
				// The world may have loaded before the user logged in, so the current cloud
				// identity is copied into its local user on that world's own update.
				if (base.Engine.Cloud.CurrentUserID != null)
				{
					_tutorialWorld.RunSynchronously(delegate
					{
						_tutorialWorld.LocalUser.UserID = base.Engine.Cloud.CurrentUserID;
						_tutorialWorld.LocalUser.UserSessionId = base.Engine.Cloud.Status.UserSessionId;
						_tutorialWorld.LocalUser.UserName = base.Engine.Cloud.CurrentUsername;
					});
				}
				base.Engine.WorldManager.FocusWorld(_tutorialWorld);
			}
			// The screen closes even if loading failed, and the user is not moved to any world.
			CloseContainer();
		});
	}

	private void BeginLoadingTutorial()
	{
		// GetExisting reuses an open copy of the world. The world is independent, private and not
		// auto-focused, so it loads without taking the user away from this screen.
		WorldStartSettings startInfo = new WorldStartSettings(Cloud.Platform.GetRecordPath("Worlds/HomeTemplates/Tutorial"))
		{
			GetExisting = true,
			Relation = Userspace.WorldRelation.Independent,
			AutoFocus = false,
			DefaultAccessLevel = SessionAccessLevel.Private,
			HideFromListing = false,
			CreateLoadIndicator = false
		};
		StartGlobalTask(async delegate
		{
			// With ConfigureAwait(false), the code after this await may run off the engine's
			// update thread.
			World world = await Userspace.OpenWorld(startInfo).ConfigureAwait(continueOnCapturedContext: false);
			if (world == null)
			{
				_tutorialFailed = true;
			}
			else
			{
				world.Parent = null;
				// After a one-second delay the active locale code is added to the name, so
				// "Tutorial" with locale "en" becomes "Tutorial [en]". If no locale setting
				// exists, the brackets are left empty.
				await Task.Delay(TimeSpan.FromSeconds(1.0));
				string activeLocaleCode = Settings.GetActiveSetting<LocaleSettings>()?.ActiveLocaleCode;
				world.Name += " [" + activeLocaleCode + "]";
				// _tutorialWorld is assigned last, so the wait loop in OnStartTutorial only sees a
				// world whose renaming is done.
				_tutorialWorld = world;
			}
		});
	}

	protected override void OnDestroy()
	{
		UserspaceRadiantDash globallyRegisteredComponent = base.World.GetGloballyRegisteredComponent<UserspaceRadiantDash>();
		// OnStartTutorial already cleared BlockOpenClose. Any other exit, such as the welcome
		// skip, clears it here.
		if (_currentScreen.Value != Screen.StartTutorial)
		{
			globallyRegisteredComponent.BlockOpenClose.Value = false;
		}
		globallyRegisteredComponent.ScreenSwitchingEnabled = true;
		globallyRegisteredComponent.SuspendWorkspaces = false;
		base.OnDestroy();
	}
}
