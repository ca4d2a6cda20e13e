/*
 * Exercises the userspace world through real engines started in fresh temp folders. It covers
 * settings persistence, settings listeners and switch overrides, locale formatting and fallback,
 * data feeds, the dash, facets and their grid, exit tasks, pasting, quantity editing and data
 * presets. StartEngine runs six frames after Initialize so that settings are active before a test
 * reads them. Most tests change state inside RunSynchronously and then pump Update until the
 * effect shows. Tests that need no engine use TestEngine.NewWorld or a bare LocaleResource.
 * UserspaceTestFacetPreset is the facet the grid tests insert, and they check its build count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Settings, locale, data feeds and the dash of the userspace world.
/// </summary>
[Collection("Userspace")]
public class UserspaceTests
{
	/// <summary>
	/// Creates a folder with a unique name under the temp folder, so no two engines share data.
	/// </summary>
	private static string NewFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>
	/// A null localeDirectory is passed through as is. The locale tests pass the Locale folder that
	/// sits beside the test binaries.
	/// </summary>
	private static async Task<Engine> StartEngine(string folder, string localeDirectory = null)
	{
		Engine engine = new Engine();
		LaunchOptions options = LaunchOptions.GetLaunchOptions(new string[2] { "-device", "headless" });
		options.LocaleDirectory = localeDirectory;
		await engine.Initialize(folder, options);
		// The userspace attaches the setting managers; they attach, start, and make the settings active over the first updates.
		Update(engine, 6);
		return engine;
	}

	/// <summary>
	/// Runs count frames of 1/60 s each with no pause. Tests that wait on background work add
	/// Task.Delay around it.
	/// </summary>
	private static void Update(Engine engine, int count)
	{
		for (int i = 0; i < count; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
		}
	}

	[Fact]
	public async Task SettingJob_ChangedSettingIsAppliedSavedAndLoadedAtTheNextStart()
	{
		string folder = NewFolder();
		Engine engine = await StartEngine(folder);
		LocaleSettings locale = Settings.GetActiveSetting<LocaleSettings>();
		Assert.NotNull(locale);
		List<string> seen = new List<string>();
		SettingUpdateHandler<LocaleSettings> handler = s => seen.Add(s.PrimaryInterfaceLocaleCode.Value);
		Settings.RegisterValueChanges(handler);
		// Two frames run before the update is awaited, which gives the engine's updates the chance
		// to apply it.
		Task update = Settings.UpdateActiveSettingAsync<LocaleSettings>(s => s.PrimaryInterfaceLocaleCode.Value = "de");
		Update(engine, 2);
		await update;
		Assert.Equal("de", Settings.GetActiveSetting<LocaleSettings>().ActiveLocaleCode);
		Assert.Contains("de", seen);
		Settings.UnregisterValueChanges(handler);
		await engine.Shutdown();
		// Shutdown leaves the settings file in Data/Settings of the engine folder, named after
		// LocalOwnerID with the .frsettings extension.
		Assert.True(File.Exists(Path.Combine(folder, "Data", "Settings", engine.LocalDB.LocalOwnerID + ".frsettings")));

		// A second engine on the same folder loads that file. It builds a new setting instance,
		// but the instance carries "de".
		Engine second = await StartEngine(folder);
		LocaleSettings loaded = await Settings.GetActiveSettingAsync<LocaleSettings>();
		Assert.NotSame(locale, loaded);
		Assert.Equal("de", loaded.PrimaryInterfaceLocaleCode.Value);
		await second.Shutdown();
	}

	[Fact]
	public async Task Settings_ComponentListenersHearOfNewComponentsOnlyAndValueListenersOfEveryChange()
	{
		Engine engine = await StartEngine(NewFolder());
		int components = 0;
		List<float> values = new List<float>();
		SettingUpdateHandler<CursorSettings> onComponent = s => components++;
		SettingUpdateHandler<CursorSettings> onValue = s => values.Add(s.CursorScale.Value);
		Settings.RegisterComponentChanges(onComponent);
		Settings.RegisterValueChanges(onValue);
		// Registering calls each handler once right away with the current setting. That gives one
		// component call and the default scale of 1.
		Assert.Equal(1, components);
		Assert.Equal(new float[1] { 1f }, values);
		Settings.UpdateActiveSetting<CursorSettings>(s => s.CursorScale.Value = 2f);
		Update(engine, 2);
		// A value change reaches only the value listener; the component count stays at 1.
		Assert.Equal(1, components);
		Assert.Equal(2f, values.Last());
		Settings.UnregisterComponentChanges(onComponent);
		Settings.UnregisterValueChanges(onValue);
		Settings.UpdateActiveSetting<CursorSettings>(s => s.ResetToDefault());
		Update(engine, 2);
		// After unregistering, the reset to default is not heard, so the last recorded value is
		// still 2.
		Assert.Equal(2f, values.Last());
		await engine.Shutdown();
	}

	[Fact]
	public async Task Settings_AnOverrideUnderASwitchIsActiveOnlyWhileTheSwitchHasItsValue()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.UserspaceWorld;
		CursorSettings root = Settings.GetActiveSetting<CursorSettings>();
		DebugSettingSwitchSource source = null;
		world.RunSynchronously(delegate
		{
			source = SettingSwitchSource.EnsureSettingSwitchSource<DebugSettingSwitchSource>(world);
			source.DebugSwitch.Value = true;
			// The override is created under the switch's current value, which was just set to
			// true.
			root.CreateOverride(new List<SettingSwitchValue> { source.CurrentValue });
			SettingManager manager = world.GetGloballyRegisteredComponent<SettingManagersManager>().LocalSettings.Target;
			// The manager returns the override for the same switch values, and the test gives it
			// scale 3.
			CursorSettings over = manager.GetSetting<CursorSettings>(new List<SettingSwitchValue> { source.CurrentValue });
			over.CursorScale.Value = 3f;
		});
		Update(engine, 4);
		// While the switch holds true, the override is the active setting.
		Assert.NotSame(root, Settings.GetActiveSetting<CursorSettings>());
		Assert.Equal(3f, Settings.GetActiveSetting<CursorSettings>().CursorScale.Value);
		world.RunSynchronously(delegate
		{
			source.DebugSwitch.Value = false;
		});
		Update(engine, 4);
		// Once the switch is false, the root setting is active again.
		Assert.Same(root, Settings.GetActiveSetting<CursorSettings>());
		await engine.Shutdown();
	}

	[Fact]
	public async Task Settings_GetSettingFindsTheOverrideUnderTwoSwitchesThatAreNotActive()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.UserspaceWorld;
		CursorSettings root = Settings.GetActiveSetting<CursorSettings>();
		CursorSettings found = null;
		world.RunSynchronously(delegate
		{
			// The override is keyed by both switch values. GetSetting finds it through those
			// values, whether or not they are current.
			List<SettingSwitchValue> switches = new List<SettingSwitchValue>
			{
				new SettingSwitchValue(SettingSwitchSource.EnsureSettingSwitchSource<DebugSettingSwitchSource>(world), true),
				new SettingSwitchValue(SettingSwitchSource.EnsureSettingSwitchSource<VR_ActiveSetttingSwitchSource>(world), true)
			};
			root.CreateOverride(switches);
			SettingManager manager = world.GetGloballyRegisteredComponent<SettingManagersManager>().LocalSettings.Target;
			found = manager.GetSetting<CursorSettings>(switches);
		});
		Update(engine, 2);
		Assert.NotNull(found);
		Assert.NotSame(root, found);
		// The override sits under both switch slots.
		Assert.NotNull(found.Slot.Parent.Parent.GetComponent<SettingSwitch>());
		await engine.Shutdown();
	}

	[Fact]
	public void LocaleJob_KeyFormatsWithArgumentsAndFallsBackWhenMissing()
	{
		Elements.Assets.LocaleResource resource = new Elements.Assets.LocaleResource();
		// de is loaded first and en second. de answers Greeting, and en answers the key that de
		// lacks.
		resource.LoadDataAdditively("{\"localeCode\": \"de\", \"messages\": {\"Greeting\": \"Hallo {name}!\"}}");
		resource.LoadDataAdditively("{\"localeCode\": \"en\", \"messages\": {\"Greeting\": \"Hello {name}!\", \"Only.English\": \"{count} items {{braces}}\"}}");
		Assert.Equal("Hallo Ada!", resource.Format("Greeting", new Dictionary<string, object> { { "name", "Ada" } }));
		Assert.Equal("de", resource.GetKeyLocaleCode("Greeting"));
		// Doubled braces come out as single ones. With null arguments the placeholder stays, the
		// braces are still unescaped, and a missing key gives null. GetMainLanguage turns "de-AT"
		// into "de".
		Assert.Equal("3 items {braces}", resource.Format("Only.English", new Dictionary<string, object> { { "count", 3 } }));
		Assert.Equal("en", resource.GetKeyLocaleCode("Only.English"));
		Assert.Equal("{count} items {braces}", resource.Format("Only.English", null));
		Assert.Null(resource.Format("Missing.Key", null));
		Assert.Equal("de", Elements.Assets.LocaleResource.GetMainLanguage("de-AT"));
	}

	[Fact]
	public async Task LocaleJob_EngineLocaleFallsBackToEnglishAndFormatsWithTheAppsArguments()
	{
		Engine engine = await StartEngine(NewFolder(), Path.Combine(AppContext.BaseDirectory, "Locale"));
		World world = Userspace.UserspaceWorld;
		Task update = Settings.UpdateActiveSettingAsync<LocaleSettings>(s => s.PrimaryInterfaceLocaleCode.Value = "de-AT");
		Update(engine, 2);
		await update;
		StaticLocaleProvider locale = null;
		world.RunSynchronously(() => locale = world.RootSlot.GetCoreLocale());
		// Polls for up to 200 frames, 5 ms apart, until the core locale's data has loaded.
		for (int i = 0; i < 200 && locale?.Asset?.Data == null; i++)
		{
			Update(engine, 1);
			await Task.Delay(5);
		}
		// No German file is shipped: the English one answers.
		Assert.Equal("en", locale.Asset.Data.GetKeyLocaleCode("Dash.Exit.ThankYou"));
		// Without arguments, appName is filled from engine.AppName, while an explicit argument
		// overrides it. A missing key comes back as the key itself, where LocaleResource.Format
		// returns null.
		Assert.Equal("Thank you for using " + engine.AppName + "!", world.RootSlot.GetLocalized("Dash.Exit.ThankYou"));
		Assert.Equal("Thank you for using Ada!", world.RootSlot.GetLocalized("Dash.Exit.ThankYou", null, "appName", "Ada"));
		Assert.Equal("Missing.Key", world.RootSlot.GetLocalized("Missing.Key"));
		await engine.Shutdown();
	}

	[Fact]
	public async Task LocaleJob_AFieldSetWithAnArgumentBeforeTheLocaleLoadsGetsTheArgument()
	{
		Engine engine = await StartEngine(NewFolder(), Path.Combine(AppContext.BaseDirectory, "Locale"));
		World world = engine.WorldManager.StartLocal();
		ValueField<string> field = null;
		world.RunSynchronously(() =>
		{
			field = world.AddSlot("Label").AttachComponent<ValueField<string>>();
			// The field is set before the locale data has loaded. It stays null until then and is
			// formatted with the given argument afterwards.
			field.Value.SetLocalized("Dash.Exit.ThankYou", null, "appName", "Ada");
		});
		for (int i = 0; i < 200 && field?.Value.Value == null; i++)
		{
			Update(engine, 1);
			await Task.Delay(5);
		}
		Assert.Equal("Thank you for using Ada!", field.Value.Value);
		await engine.Shutdown();
	}

	[Fact]
	public void Locale_ShippedEnglishFileLoadsAndNamesTheSettingsCategories()
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Locale", "en.json");
		Elements.Assets.LocaleResource resource = new Elements.Assets.LocaleResource();
		// Wait blocks until the asynchronous load finishes.
		resource.LoadAdditively(path).Wait();
		Assert.Equal("Audio", resource.Format("Settings.Category.Audio", null));
		Assert.Equal("Thank you for using Fenrefen!", resource.Format("Dash.Exit.ThankYou", new Dictionary<string, object> { { "appName", "Fenrefen" } }));
	}

	[Fact]
	public async Task DataFeedJob_SettingsFeedListsCategoriesAndTheSettingsOfOne()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.UserspaceWorld;
		SettingsDataFeed feed = null;
		world.RunSynchronously(delegate
		{
			feed = world.AddSlot("Feed").AttachComponent<SettingsDataFeed>();
		});
		Update(engine, 1);
		List<DataFeedItem> categories = new List<DataFeedItem>();
		// An empty path lists the categories.
		await foreach (DataFeedItem item in feed.Enumerate(Array.Empty<string>(), Array.Empty<string>(), null, null))
		{
			categories.Add(item);
		}
		Assert.Contains(categories, c => c.ItemKey == "Audio");
		Assert.Contains(categories, c => c.ItemKey == "Controls");
		List<DataFeedItem> controls = new List<DataFeedItem>();
		// The path "Controls" lists that category's content: a group for each setting type and
		// items keyed by type and field. The test expects no entry from LocaleSettings in it.
		await foreach (DataFeedItem item in feed.Enumerate(new string[1] { "Controls" }, Array.Empty<string>(), null, null))
		{
			controls.Add(item);
		}
		Assert.Contains(controls, i => i is DataFeedGroup && i.ItemKey == nameof(CursorSettings));
		Assert.Contains(controls, i => i.ItemKey == "CursorSettings.CursorScale");
		Assert.DoesNotContain(controls, i => i.ItemKey.StartsWith(nameof(LocaleSettings)));
		await engine.Shutdown();
	}

	[Fact]
	public void DataFeedSlider_ItsReferenceValueSetupFillsTheInterfacesReferenceField()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Slider");
		FeedSliderInterface<float> slider = slot.AttachComponent<FeedSliderInterface<float>>();
		ValueField<float> reference = slot.AttachComponent<ValueField<float>>();
		slider.ReferenceValue.Target = reference.Value;
		slider.ReferenceValueCleanupRoot.Target = slot.AddSlot("Reference");
		DataFeedSlider<float> item = new DataFeedSlider<float>();
		// InitSlider stores a setup action. Set applies it to the reference field, giving 0.25,
		// and keeps the cleanup root slot.
		item.InitSlider(f => f.Value = 0.25f);
		slider.Set(null, item);
		Assert.Equal(0.25f, reference.Value.Value);
		Assert.NotNull(slot.FindChild("Reference"));
	}

	/// <summary>
	/// Enumerates the feed at its root path, with an empty path and no group keys, using the given
	/// search and view data, and collects every item.
	/// </summary>
	private static async Task<List<DataFeedItem>> Items(IDataFeed feed, string search, object viewData = null)
	{
		List<DataFeedItem> items = new List<DataFeedItem>();
		await foreach (DataFeedItem item in feed.Enumerate(Array.Empty<string>(), Array.Empty<string>(), search, viewData))
		{
			items.Add(item);
		}
		return items;
	}

	[Fact]
	public async Task DataFeedJob_WorldsAndTheirUsersAreListedAndASearchNarrowsThem()
	{
		Engine engine = await StartEngine(NewFolder());
		World userspace = Userspace.UserspaceWorld;
		World alpha = null;
		WorldsDataFeed worlds = null;
		WorldUsersFeed users = null;
		userspace.RunSynchronously(delegate
		{
			alpha = Userspace.StartLocal(delegate { });
			alpha.Name = "Alpha Base";
			Userspace.StartLocal(delegate { }).Name = "Beta Lab";
			worlds = userspace.AddSlot("Worlds").AttachComponent<WorldsDataFeed>();
		});
		Update(engine, 2);
		alpha.RunSynchronously(() => users = alpha.AddSlot("Users").AttachComponent<WorldUsersFeed>());
		Update(engine, 2);
		// The worlds come with the sessions they announce.
		List<string> all = (await Items(worlds, null, worlds.RegisterViewData())).Select(i => i.Label.content).ToList();
		Assert.Contains("Alpha Base", all);
		Assert.Contains("Beta Lab", all);
		// The search "alpha" matches "Alpha Base" regardless of case. A leading minus in "-alpha"
		// excludes it and leaves "Beta Lab".
		Assert.Equal(new string[1] { "Alpha Base" }, (await Items(worlds, "alpha", worlds.RegisterViewData())).Select(i => i.Label.content));
		List<string> notAlpha = (await Items(worlds, "-alpha", worlds.RegisterViewData())).Select(i => i.Label.content).ToList();
		Assert.Contains("Beta Lab", notAlpha);
		Assert.DoesNotContain("Alpha Base", notAlpha);
		string name = alpha.LocalUser.UserName;
		Assert.Equal(new string[1] { name }, (await Items(users, null)).Select(i => i.Label.content));
		// A leading space and an uppercased tail of the name still find the user. Appending "x" to
		// the name finds no one.
		Assert.Equal(new string[1] { name }, (await Items(users, " " + name.Substring(1).ToUpperInvariant())).Select(i => i.Label.content));
		Assert.Empty(await Items(users, name + "x"));
		await engine.Shutdown();
	}

	[Fact]
	public async Task DataFeedJob_WorldsFeedOfAPlainWorldHearsOfNoOpenedWorld()
	{
		Engine engine = await StartEngine(NewFolder());
		World userspace = Userspace.UserspaceWorld;
		World alpha = null;
		WorldsDataFeed worlds = null;
		userspace.RunSynchronously(() => alpha = Userspace.StartLocal(delegate { }));
		Update(engine, 2);
		alpha.RunSynchronously(delegate
		{
			worlds = alpha.AddSlot("Worlds").AttachComponent<WorldsDataFeed>();
			// With ListSessions false, the listener below must hear nothing when "Beta Lab" opens.
			worlds.ListSessions.Value = false;
		});
		Update(engine, 2);
		List<string> heard = new List<string>();
		worlds.ListenToUpdates(Array.Empty<string>(), Array.Empty<string>(), null, (item, change) => heard.Add(item?.Label.content), worlds.RegisterViewData());
		userspace.RunSynchronously(() => Userspace.StartLocal(delegate { }).Name = "Beta Lab");
		Update(engine, 2);
		Assert.Empty(heard);
		await engine.Shutdown();
	}

	[Fact]
	public async Task DataFeedJob_SessionOfAClosedWorldComesBackAsNewWhenItUpdates()
	{
		Engine engine = await StartEngine(NewFolder());
		World alpha = null;
		Userspace.UserspaceWorld.RunSynchronously(() => alpha = Userspace.StartLocal(delegate { }));
		Update(engine, 2);
		alpha.SessionId = "S-alpha";
		SkyFrost.Base.SessionInfo session = new SkyFrost.Base.SessionInfo { SessionId = "S-alpha", Name = "Alpha" };
		WorldsDataFeedData data = new WorldsDataFeedData();
		// Because mergeBySessionId is true, the open world and the session share the id S-alpha
		// and form one entry. Removing the world together with its sessions reports Removed, and
		// the later session update has nothing to merge with, so it reports Added.
		data.Clear(mergeByWorldId: false, mergeBySessionId: true);
		data.AddOpenWorld(alpha);
		data.AddSession(session);
		Assert.Equal(DataFeedItemChange.Removed, data.RemoveOpenWorld(alpha, removeSessions: true).change);
		Assert.Equal(DataFeedItemChange.Added, data.UpdateSession(session).Single().change);
		await engine.Shutdown();
	}

	[Fact]
	public async Task DashJob_UserspaceDashHasItsScreensAndSwitchesBetweenThem()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.UserspaceWorld;
		UserspaceRadiantDash dash = world.GetRadiantDash();
		// Runs five frames before reading the dash's screens.
		Update(engine, 5);
		List<RadiantDashScreen> screens = new List<RadiantDashScreen>();
		dash.Dash.GetScreens(screens);
		Assert.Contains(screens, s => s is GridContainerScreen g && g.HasPreset(typeof(HomeScreenInitializer)));
		Assert.Contains(screens, s => s is ExitScreen);
		Assert.True(dash.Dash.CurrentScreen.Target.IsShown);
		ExitScreen exit = dash.Dash.GetScreen<ExitScreen>();
		Assert.True(dash.Dash.SwitchTo(exit));
		// After the switch, only the exit screen is shown on the next frame.
		Update(engine, 1);
		Assert.True(exit.IsShown);
		Assert.All(screens.Where(s => s != exit), s => Assert.False(s.IsShown));
		// With switching disabled, SwitchTo refuses and returns false.
		dash.ScreenSwitchingEnabled = false;
		Assert.False(dash.Dash.SwitchTo(screens.First(s => s is GridContainerScreen)));
		await engine.Shutdown();
	}

	[Fact]
	public async Task FacetJob_FacetFromItsPresetIsPlacedInAGrid()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.UserspaceWorld;
		GridContainer grid = null;
		UserspaceTestFacetPreset preset = null;
		world.RunSynchronously(delegate
		{
			Slot canvasSlot = world.AddSlot("Canvas");
			canvasSlot.AttachComponent<FenrefenEngine.UIX.Canvas>().Size.Value = new float2(1920f, 1080f);
			Slot gridSlot = canvasSlot.AddSlot("Grid");
			gridSlot.AttachComponent<FenrefenEngine.UIX.RectTransform>();
			grid = gridSlot.AttachComponent<GridContainer>();
			grid.CellCount.Value = new int2(64, 36);
			grid.FacetsRoot.Target = gridSlot.AddSlot("Facets");
			// The canvas is 1920×1080 with 64×36 cells, 30 units each, so W=8 and H=4 cover
			// 240×120. The preferred size is still 256×128, which comes from the preset's
			// DefaultSize.
			preset = grid.AddFacet<UserspaceTestFacetPreset>("[X=0; Y=0; W=8; H=4]");
		});
		Update(engine, 5);
		Assert.Equal(1, preset.Builds);
		Facet facet = preset.Facet;
		Assert.NotNull(facet.Canvas.Target);
		Assert.Equal(new float2(256f, 128f), facet.PreferredSizes[0]);
		Assert.Same(grid.FacetsRoot.Target, facet.Slot.Parent);
		// The grid's content root holds a NestedCanvas whose target is the facet's canvas.
		Assert.Contains(grid.ContentRoot.Slot.Children, c => c.GetComponent<NestedCanvas>()?.TargetCanvas.Target == facet.Canvas.Target);
		await engine.Shutdown();
	}

	// Exit tasks are registered process-wide, as the program has one engine; the workspaces of the
	// other tests' engines, never shut down nor updated again, register saves that never finish, so
	// they are set aside while this engine exits.
	[Fact]
	public async Task ExitJob_ExitRunsTheExitTasksAndShutsTheEngineDown()
	{
		Engine engine = await StartEngine(NewFolder());
		// Reads the private static exit-task list by reflection. Tasks whose target is a Worker of
		// another engine are unregistered and put back at the end.
		List<Func<Task>> registered = (List<Func<Task>>)typeof(Userspace).GetField("_exitTasks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		List<Func<Task>> others = registered.Where(t => t.Target is Worker w && w.Engine != engine).ToList();
		others.ForEach(Userspace.UnregisterExitTask);
		TaskCompletionSource<bool> saved = new TaskCompletionSource<bool>();
		Func<Task> exitTask = () => saved.Task;
		Userspace.RegisterExitTask(exitTask);
		// The exit screen's button that exits without saving the worlds.
		ExitScreen exit = Userspace.UserspaceWorld.GetRadiantDash().Dash.GetScreen<ExitScreen>();
		FenrefenEngine.UIX.ButtonRelay discard = exit.Slot.GetComponentsInChildren<FenrefenEngine.UIX.ButtonRelay>().Single(b => b.ButtonPressed.Target?.Method.Name == "OnExitAndDiscard");
		// Presses the button through its relay, as a click on the exit screen would.
		discard.Pressed(discard.Slot.GetComponent<FenrefenEngine.UIX.Button>(), default);
		// The 50 ms pause lets the exit start; it then waits on the pending task.
		await Task.Delay(50);
		// The shutdown waits for the exit tasks.
		Assert.False(engine.ShutdownRequested);
		// Completing the pending task lets the exit go on to request shutdown.
		saved.SetResult(true);
		// Other exit tasks (the dash's workspace saving) run in the userspace world's updates.
		for (int i = 0; i < 100 && !engine.ShutdownRequested; i++)
		{
			Update(engine, 1);
			await Task.Delay(10);
		}
		Assert.True(engine.ShutdownRequested);
		Userspace.UnregisterExitTask(exitTask);
		others.ForEach(Userspace.RegisterExitTask);
		await engine.Shutdown();
	}

	[Fact]
	public async Task FacetAnchors_UserspaceAnchorsFollowTheirPoseAndCloseWithoutIt()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.UserspaceWorld;
		UserspaceFacetAnchorsManager anchors = world.GetGloballyRegisteredComponent<UserspaceFacetAnchorsManager>();
		Assert.Same(world.GetRadiantDash(), anchors.Dash.Target);
		Slot root = anchors.GetRoot(FacetAnchorPoint.LeftHandTop);
		// The anchor's workspace starts with its default grid of facets.
		Assert.NotNull(root.GetComponentInChildren<GridContainer>());
		Assert.False(root.ActiveSelf);
		// The avatar's world, its user's root moved and scaled.
		World avatarWorld = null;
		world.RunSynchronously(() => avatarWorld = Userspace.StartLocal(delegate { }));
		Update(engine, 1);
		avatarWorld.RunSynchronously(delegate
		{
			Slot user = avatarWorld.AddSlot("User");
			user.AttachComponent<UserRoot>().ActiveUser = avatarWorld.LocalUser;
			user.LocalPosition = new float3(5f, 0f, 0f);
			// The user root sits at x=5 with scale 2.
			user.LocalScale = new float3(2f, 2f, 2f);
		});
		Update(engine, 1);
		float3 position = new float3(0.1f, 1f, 0.2f);
		// The pose is given in the user root's space: (0.1,1,0.2) × 2 + (5,0,0) = (5.2,2,0.4). The
		// scale is 1 × 2 = 2, as asserted below.
		Userspace.SetFacetAnchorPose(FacetAnchorPoint.LeftHandTop, position, floatQ.Identity, 1f, true, avatarWorld);
		// Opening takes 1/AnimSpeed seconds of the world's time.
		for (int i = 0; i < 200 && root.GlobalScale.x < 1.999f; i++)
		{
			Update(engine, 1);
			await Task.Delay(5);
		}
		Assert.Equal(new float3(5.2f, 2f, 0.4f), root.GlobalPosition);
		Assert.Equal(2f, root.GlobalScale.x, 2);
		// Clearing the pose closes the anchor. The loop polls until the root is inactive.
		Userspace.ClearFacetAnchorPose(FacetAnchorPoint.LeftHandTop, avatarWorld);
		for (int i = 0; i < 200 && root.ActiveSelf; i++)
		{
			Update(engine, 1);
			await Task.Delay(5);
		}
		Assert.False(root.ActiveSelf);
		await engine.Shutdown();
	}

	[Fact]
	public async Task Facet_GridPlacesAPanelOnFreeCellsOnly()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.UserspaceWorld;
		GridContainer grid = null;
		world.RunSynchronously(delegate
		{
			Slot canvasSlot = world.AddSlot("Canvas");
			canvasSlot.AttachComponent<FenrefenEngine.UIX.Canvas>().Size.Value = new float2(640f, 320f);
			Slot gridSlot = canvasSlot.AddSlot("Grid");
			gridSlot.AttachComponent<FenrefenEngine.UIX.RectTransform>();
			grid = gridSlot.AttachComponent<GridContainer>();
			// The canvas is 640×320 with 64×32 cells, so each cell is 10 units. IntRect(2,1,8,4)
			// maps to Rect(20,10,80,40).
			grid.CellCount.Value = new int2(64, 32);
			grid.FacetsRoot.Target = gridSlot.AddSlot("Facets");
			grid.AddFacet<UserspaceTestFacetPreset>("[X=2; Y=1; W=8; H=4]");
		});
		Update(engine, 5);
		Assert.Equal(new int2(64, 32), grid.GridSize);
		Assert.Equal(new float2(10f, 10f), grid.ActualCellSize);
		Assert.Equal(new Rect(20f, 10f, 80f, 40f), grid.ToVisualRect(new IntRect(2, 1, 8, 4)));
		// The panel's cells are taken, so an insert that starts on them moves on to free ones.
		UserspaceTestFacetPreset second = null;
		// The start cell (2,1) lies in the panel, which covers columns 2–9 and rows 1–4. The
		// asserted OffsetMin of (100,10) is column 10, row 1.
		world.RunSynchronously(() => second = grid.TryInsertFacet<UserspaceTestFacetPreset>(new int2(2, 1), new int2(1, 1), false, new int2(8, 4)));
		Update(engine, 5);
		Assert.NotNull(second);
		FenrefenEngine.UIX.RectTransform placed = grid.ContentRoot.Slot.Children.Last().GetComponent<FenrefenEngine.UIX.RectTransform>();
		Assert.Equal(new float2(100f, 10f), placed.OffsetMin.Value);
		await engine.Shutdown();
	}

	[Fact]
	public async Task PasteJob_SavedObjectLandsInTheTargetWorldUnderItsSourcesParentOrTheUsersSpace()
	{
		Engine engine = await StartEngine(NewFolder());
		World userspace = Userspace.UserspaceWorld;
		World world = null;
		userspace.RunSynchronously(() => world = Userspace.StartLocal(delegate { }));
		Update(engine, 2);
		Slot container = null;
		Slot source = null;
		SavedGraph graph = null;
		world.RunSynchronously(delegate
		{
			container = world.AddSlot("Container");
			source = container.AddSlot("Source");
			source.AttachComponent<ValueField<int>>().Value.Value = 7;
			// Saves the source with its assets collected, so the graph can be pasted twice.
			graph = source.SaveObject(DependencyHandling.CollectAssets);
		});
		Update(engine, 2);
		float3 position = new float3(1f, 2f, 3f);
		// When a source slot is given, the paste lands under that source's parent.
		Job<Slot> underParent = Userspace.Paste(graph, source, position, floatQ.Identity, float3.One, world);
		// With no source, the paste lands under the world's LocalUserSpace.
		Job<Slot> intoUserSpace = Userspace.Paste(graph, null, position, floatQ.Identity, float3.One, world);
		Update(engine, 2);
		Assert.True(underParent.IsCompleted && intoUserSpace.IsCompleted);
		Slot pasted = underParent.Result;
		Assert.Same(container, pasted.Parent);
		Assert.Equal(7, pasted.GetComponent<ValueField<int>>().Value.Value);
		// The position is given in userspace coordinates and is carried into the target world by
		// TransferPoint.
		Assert.Equal(WorldManager.TransferPoint(in position, userspace, world), pasted.GlobalPosition);
		Assert.Same(world.LocalUserSpace, intoUserSpace.Result.Parent);
		await engine.Shutdown();
	}

	[Fact]
	public void QuantityField_ReadsUnitsClampsOrRefusesAndShowsTheCompoundUnits()
	{
		World world = TestEngine.NewWorld();
		FenrefenEngine.UIX.UIBuilder ui = new FenrefenEngine.UIX.UIBuilder(world.AddSlot("UI"), 200f, 100f, 1f);
		// The range runs from 0 to 7200 seconds.
		QuantityTextEditorParser<Elements.Quantity.Time, double> parser = FenrefenEngine.UIX.UIBuilderEditors.QuantityField<Elements.Quantity.Time, double>(ui, new Elements.Quantity.Time(0.0), new Elements.Quantity.Time(7200.0));
		parser.DefaultUnit.Value = "minute";
		parser.CompoundFormatUnits.Add("h");
		parser.CompoundFormatUnits.Add("min");
		TextEditor editor = parser.TextEditor;
		void Finish(string text)
		{
			editor.TargetString = text;
			parser.EditingFinished(editor);
		}
		// 1 h + 30 min = 5400 s, and the text is rewritten in the compound units.
		Finish("1h 30min");
		Assert.Equal(5400.0, parser.ParsedValue.Value);
		Assert.Equal("1 h 30 min", editor.TargetString);
		// A bare number uses the default unit: 45 × 60 = 2700 s.
		Finish("45");
		Assert.Equal(2700.0, parser.ParsedValue.Value);
		// 5 h = 18000 s is clamped to the maximum of 7200.
		Finish("5h");
		Assert.Equal(7200.0, parser.ParsedValue.Value);
		// With IgnoreOutOfRange, "5h" is refused. The value stays at 3600 from "1h", and the text
		// returns to "1 h 0 min".
		parser.IgnoreOutOfRange.Value = true;
		Finish("1h");
		Finish("5h");
		Assert.Equal(3600.0, parser.ParsedValue.Value);
		Assert.Equal("1 h 0 min", editor.TargetString);
	}

	[Fact]
	public void DataPreset_AppliesItsValuesAndIsActiveOnlyWhileTheTargetsHoldThem()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Preset");
		ValueField<int> field = slot.AttachComponent<ValueField<int>>();
		DataPresetValue<int> entry = slot.AttachComponent<DataPresetValue<int>>();
		entry.TargetField.Target = field.Value;
		entry.PresetValue.Value = 4;
		DataPreset preset = slot.AttachComponent<DataPreset>();
		preset.Entries.Add(entry);
		world.Update();
		// The field still holds 0, not 4, so the preset is inactive.
		Assert.False(preset.IsActive.Value);
		preset.SetActive();
		world.Update();
		Assert.Equal(4, field.Value.Value);
		Assert.True(preset.IsActive.Value);
		field.Value.Value = 5;
		world.Update();
		// Moving the target away from the preset value clears IsActive on the next update.
		Assert.False(preset.IsActive.Value);
	}
}

/// <summary>
/// A facet preset of a fixed default size that counts its builds.
/// </summary>
public class UserspaceTestFacetPreset : FacetPreset
{
	/// <summary>
	/// This size is what the facet reports as PreferredSizes[0], independent of the grid cells it
	/// covers.
	/// </summary>
	protected override float2 DefaultSize => new float2(256f, 128f);

	public int Builds;

	/// <summary>
	/// Counts builds, so a single insert can be checked to build exactly once.
	/// </summary>
	protected override void Build(Facet facet, Slot root, int? oldVersion)
	{
		Builds++;
	}
}
