/*
 * Builds a world-list filter facet in two layers. First, a hidden tree of preset groups: each
 * group is a slot holding DataPresetValue and DynamicValueVariable pairs for "Worlds.*" variable
 * names. Second, a two-page UI. The first page has category buttons; each button's DataPreset
 * collects the entries of several groups plus its own hidden search term. The second page has
 * custom controls synced to those same variable names, so a preset and a manual edit act on the
 * same values. All groups are filled before any button is built, because AddPresetButton gathers
 * entries only at the moment it runs.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine.UIX;
using static OfficialAssets;
using SkyFrost.Base;

namespace FenrefenEngine;

public class WorldFilterFacetPreset : FacetPreset
{
	public override int Version => 26;

	/// <summary>
	/// A narrow, tall default of 128 by 1024, which fits the single column of 64-high category
	/// buttons built below.
	/// </summary>
	protected override float2 DefaultSize => new float2(128f, 1024f);

	/// <summary>
	/// The oldVersion argument is not read here, so every build recreates the presets and UI the
	/// same way whatever the earlier version was.
	/// </summary>
	protected override void Build(Facet facet, Slot root, int? oldVersion)
	{
		// The filter matches only children named "Presets", so a rebuild does not leave an earlier
		// preset tree beside the one added next; other children of base.Slot are not matched by
		// the filter.
		base.Slot.DestroyChildren(true, true, false, (Slot slot) => slot.Name == "Presets");
		// Preset data hangs under base.Slot, while the visible UI is built under root, so the
		// preset tree and the UI are separate branches.
		Slot presetsRoot = base.Slot.AddSlot("Presets");
		// UniverseStatus supplies PrimaryGroupId, which drives the SubmittedTo presets, and
		// InUniverse, which enables the group text field on the custom page.
		UniverseStatus universeStatus = presetsRoot.AttachComponent<UniverseStatus>();
		// Each slot below is one named group of variable values. In every button built later, the
		// combined groups set different variable names, so within one button no two entries write
		// the same variable.
		Slot allSources = presetsRoot.AddSlot("All Sources");
		Slot onlySessions = presetsRoot.AddSlot("Only Sessions");
		Slot onlyWorlds = presetsRoot.AddSlot("Only Worlds");
		Slot localWorlds = presetsRoot.AddSlot("Local Worlds");
		Slot defaultSessionFilter = presetsRoot.AddSlot("Default Session Filter");
		Slot minimumUsersSessionFilter = presetsRoot.AddSlot("Minimum Users Session Filter");
		Slot minimumContactsSessionFilter = presetsRoot.AddSlot("Minimum Contacts Session Filter");
		Slot headlessSessionFilter = presetsRoot.AddSlot("Headless Session Filter");
		Slot allAccessSessions = presetsRoot.AddSlot("All Access Sessions");
		Slot contactSessions = presetsRoot.AddSlot("Contact Sessions");
		Slot publicWorlds = presetsRoot.AddSlot("Public Worlds");
		Slot publicFeaturedWorlds = presetsRoot.AddSlot("Public Featured Worlds");
		Slot privateWorlds = presetsRoot.AddSlot("Private Worlds");
		Slot defaultSort = presetsRoot.AddSlot("Default Sort");
		Slot popularSort = presetsRoot.AddSlot("Popular Sort");
		Slot randomSort = presetsRoot.AddSlot("Random Sort");
		Slot byOwner = presetsRoot.AddSlot("By Owner");
		Slot noOwner = presetsRoot.AddSlot("NoOwner");
		Slot defaultPaging = presetsRoot.AddSlot("Default Paging");
		Slot mmcPaging = presetsRoot.AddSlot("MMC Paging");
		// MaxItems is 60 for ordinary categories and 200 for the MMC button, the only one given
		// mmcPaging.
		CreatePresetValue<int>(defaultPaging, "MaxItems", 60);
		CreatePresetValue<int>(mmcPaging, "MaxItems", 200);
		// The four source groups each set all four Show flags. allSources shows opened, session
		// and published entries; onlySessions drops published; onlyWorlds keeps only published;
		// localWorlds shows published and local.
		CreatePresetValue<bool>(allSources, "Worlds.ShowOpenedWorlds", value: true);
		CreatePresetValue<bool>(allSources, "Worlds.ShowSessions", value: true);
		CreatePresetValue<bool>(allSources, "Worlds.ShowPublishedWorlds", value: true);
		CreatePresetValue<bool>(allSources, "Worlds.ShowLocalWorlds", value: false);
		CreatePresetValue<bool>(onlySessions, "Worlds.ShowOpenedWorlds", value: true);
		CreatePresetValue<bool>(onlySessions, "Worlds.ShowSessions", value: true);
		CreatePresetValue<bool>(onlySessions, "Worlds.ShowPublishedWorlds", value: false);
		CreatePresetValue<bool>(onlySessions, "Worlds.ShowLocalWorlds", value: false);
		CreatePresetValue<bool>(onlyWorlds, "Worlds.ShowOpenedWorlds", value: false);
		CreatePresetValue<bool>(onlyWorlds, "Worlds.ShowSessions", value: false);
		CreatePresetValue<bool>(onlyWorlds, "Worlds.ShowPublishedWorlds", value: true);
		CreatePresetValue<bool>(onlyWorlds, "Worlds.ShowLocalWorlds", value: false);
		// Sort groups set parameter and direction together. For example, defaultSort puts the
		// newest first publish time at the top via Descending, and popularSort puts the highest
		// TotalVisits first.
		CreatePresetValue<LegacyWorldListManager.SortParameter>(defaultSort, "Worlds.SortParameter", LegacyWorldListManager.SortParameter.FirstPublishTime);
		CreatePresetValue<LegacyWorldListManager.SortDirection>(defaultSort, "Worlds.SortDirection", LegacyWorldListManager.SortDirection.Descending);
		CreatePresetValue<LegacyWorldListManager.SortParameter>(randomSort, "Worlds.SortParameter", LegacyWorldListManager.SortParameter.Random);
		CreatePresetValue<LegacyWorldListManager.SortDirection>(randomSort, "Worlds.SortDirection", LegacyWorldListManager.SortDirection.Ascending);
		CreatePresetValue<LegacyWorldListManager.SortParameter>(popularSort, "Worlds.SortParameter", LegacyWorldListManager.SortParameter.TotalVisits);
		CreatePresetValue<LegacyWorldListManager.SortDirection>(popularSort, "Worlds.SortDirection", LegacyWorldListManager.SortDirection.Descending);
		CreatePresetValue<bool>(localWorlds, "Worlds.ShowOpenedWorlds", value: false);
		CreatePresetValue<bool>(localWorlds, "Worlds.ShowSessions", value: false);
		CreatePresetValue<bool>(localWorlds, "Worlds.ShowPublishedWorlds", value: true);
		CreatePresetValue<bool>(localWorlds, "Worlds.ShowLocalWorlds", value: true);
		// The initial value is copied from PrimaryGroupId, then the preset value is driven from it
		// one way (writeBack false). The stored SubmittedTo therefore keeps following the
		// universe's group if it changes after the build.
		CreatePresetValue<string>(publicWorlds, "Worlds.SubmittedTo", universeStatus.PrimaryGroupId.Value).PresetValue.DriveFrom(universeStatus.PrimaryGroupId, writeBack: false);
		CreatePresetValue<bool>(publicWorlds, "Worlds.OnlyFeatured", value: false);
		CreatePresetValue<bool>(publicWorlds, "Worlds.OwnWorlds", value: false);
		// An empty owner and null dates are stored values too, so picking a public category
		// overwrites owner and date filters left by MyWorlds or the custom page.
		CreatePresetValue<string>(publicWorlds, "Worlds.ByOwner", "");
		CreatePresetValue<DateTime?>(publicWorlds, "Worlds.MinDate", null);
		CreatePresetValue<DateTime?>(publicWorlds, "Worlds.MaxDate", null);
		CreatePresetValue<string>(publicFeaturedWorlds, "Worlds.SubmittedTo", universeStatus.PrimaryGroupId.Value).PresetValue.DriveFrom(universeStatus.PrimaryGroupId, writeBack: false);
		// publicFeaturedWorlds matches publicWorlds except that OnlyFeatured is true.
		CreatePresetValue<bool>(publicFeaturedWorlds, "Worlds.OnlyFeatured", value: true);
		CreatePresetValue<bool>(publicFeaturedWorlds, "Worlds.OwnWorlds", value: false);
		CreatePresetValue<string>(publicFeaturedWorlds, "Worlds.ByOwner", "");
		CreatePresetValue<DateTime?>(publicFeaturedWorlds, "Worlds.MinDate", null);
		CreatePresetValue<DateTime?>(publicFeaturedWorlds, "Worlds.MaxDate", null);
		// privateWorlds sets only OwnWorlds and the dates. SubmittedTo and OnlyFeatured are not
		// part of this group and keep whatever value they already had.
		CreatePresetValue<bool>(privateWorlds, "Worlds.OwnWorlds", value: true);
		CreatePresetValue<DateTime?>(privateWorlds, "Worlds.MinDate", null);
		CreatePresetValue<DateTime?>(privateWorlds, "Worlds.MaxDate", null);
		// Session filter groups each set all seven session variables. The default hides empty
		// sessions except headless ones, requires no users or contacts, and allows uptime from 0
		// to infinity.
		CreatePresetValue<LegacyWorldListManager.EmptySessionFilter>(defaultSessionFilter, "Worlds.EmptySessions", LegacyWorldListManager.EmptySessionFilter.OnlyHeadless);
		CreatePresetValue<bool>(defaultSessionFilter, "Worlds.IncompatibleSessions", value: false);
		CreatePresetValue<bool>(defaultSessionFilter, "Worlds.OnlyHeadlessHosts", value: false);
		CreatePresetValue<int>(defaultSessionFilter, "Worlds.MinimumTotalUsers", 0);
		CreatePresetValue<int>(defaultSessionFilter, "Worlds.MinimumTotalContacts", 0);
		CreatePresetValue<double>(defaultSessionFilter, "Worlds.MinUptime", 0.0);
		CreatePresetValue<double>(defaultSessionFilter, "Worlds.MaxUptime", double.PositiveInfinity);
		// Differs from the default only in requiring at least one contact (MinimumTotalContacts =
		// 1).
		CreatePresetValue<LegacyWorldListManager.EmptySessionFilter>(minimumContactsSessionFilter, "Worlds.EmptySessions", LegacyWorldListManager.EmptySessionFilter.OnlyHeadless);
		CreatePresetValue<bool>(minimumContactsSessionFilter, "Worlds.IncompatibleSessions", value: false);
		CreatePresetValue<bool>(minimumContactsSessionFilter, "Worlds.OnlyHeadlessHosts", value: false);
		CreatePresetValue<int>(minimumContactsSessionFilter, "Worlds.MinimumTotalUsers", 0);
		CreatePresetValue<int>(minimumContactsSessionFilter, "Worlds.MinimumTotalContacts", 1);
		CreatePresetValue<double>(minimumContactsSessionFilter, "Worlds.MinUptime", 0.0);
		CreatePresetValue<double>(minimumContactsSessionFilter, "Worlds.MaxUptime", double.PositiveInfinity);
		// Differs from the default only in OnlyHeadlessHosts = true.
		CreatePresetValue<LegacyWorldListManager.EmptySessionFilter>(headlessSessionFilter, "Worlds.EmptySessions", LegacyWorldListManager.EmptySessionFilter.OnlyHeadless);
		CreatePresetValue<bool>(headlessSessionFilter, "Worlds.IncompatibleSessions", value: false);
		CreatePresetValue<bool>(headlessSessionFilter, "Worlds.OnlyHeadlessHosts", value: true);
		CreatePresetValue<int>(headlessSessionFilter, "Worlds.MinimumTotalUsers", 0);
		CreatePresetValue<int>(headlessSessionFilter, "Worlds.MinimumTotalContacts", 0);
		CreatePresetValue<double>(headlessSessionFilter, "Worlds.MinUptime", 0.0);
		CreatePresetValue<double>(headlessSessionFilter, "Worlds.MaxUptime", double.PositiveInfinity);
		// Shows all empty sessions but requires MinimumTotalUsers = 1; the other values match the
		// default.
		CreatePresetValue<LegacyWorldListManager.EmptySessionFilter>(minimumUsersSessionFilter, "Worlds.EmptySessions", LegacyWorldListManager.EmptySessionFilter.ShowAll);
		CreatePresetValue<bool>(minimumUsersSessionFilter, "Worlds.IncompatibleSessions", value: false);
		CreatePresetValue<bool>(minimumUsersSessionFilter, "Worlds.OnlyHeadlessHosts", value: false);
		CreatePresetValue<int>(minimumUsersSessionFilter, "Worlds.MinimumTotalUsers", 1);
		CreatePresetValue<int>(minimumUsersSessionFilter, "Worlds.MinimumTotalContacts", 0);
		CreatePresetValue<double>(minimumUsersSessionFilter, "Worlds.MinUptime", 0.0);
		CreatePresetValue<double>(minimumUsersSessionFilter, "Worlds.MaxUptime", double.PositiveInfinity);
		// Access ranges run from Private up to a maximum: Anyone for allAccessSessions, Contacts
		// for contactSessions.
		CreatePresetValue<SessionAccessLevel>(allAccessSessions, "Worlds.MinAccessLevel", SessionAccessLevel.Private);
		CreatePresetValue<SessionAccessLevel>(allAccessSessions, "Worlds.MaxAccessLevel", SessionAccessLevel.Anyone);
		CreatePresetValue<SessionAccessLevel>(contactSessions, "Worlds.MinAccessLevel", SessionAccessLevel.Private);
		CreatePresetValue<SessionAccessLevel>(contactSessions, "Worlds.MaxAccessLevel", SessionAccessLevel.Contacts);
		// The returned entry is kept so its PresetValue can be driven. It starts at
		// LocalUser.UserName and is then driven one way from the logged-in username, so By Owner
		// follows whoever is logged in.
		DataPresetValue<string> dpv = CreatePresetValue<string>(byOwner, "Worlds.ByOwner", LocalUser.UserName);
		UserLoginStatus userLoginStatus = byOwner.AttachComponent<UserLoginStatus>();
		dpv.PresetValue.DriveFrom(userLoginStatus.LoggedUsername, writeBack: false);
		// noOwner stores an empty owner. GroupWorlds uses it in place of byOwner, with the same
		// other groups as MyWorlds.
		CreatePresetValue<string>(noOwner, "Worlds.ByOwner", "");
		UIBuilder uIBuilder = new UIBuilder(root);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		uIBuilder.Style.TextAlignment = Alignment.MiddleLeft;
		// The 72-unit footer splits into a left line and a right line. ForceNext places the next
		// element into the given line: the toggle button goes left, the masked panel area goes
		// right.
		uIBuilder.HorizontalFooter(72f, out var leftLine, out var rightLine);
		leftLine.AddFixedPadding(8f);
		rightLine.AddFixedPadding(8f);
		uIBuilder.ForceNext = leftLine;
		Button button = uIBuilder.Button(OfficialAssets.Graphics.Icons.Dash.Settings, "World.Category.Custom".AsLocaleKey());
		uIBuilder.ForceNext = rightLine;
		// Masking clips the panels to the right line while the panner moves between them. Nest
		// makes the following elements children of the masked area.
		uIBuilder.Mask();
		uIBuilder.Nest();
		AxisMultiViewportPanner axisMultiViewportPanner = uIBuilder.Root.AttachComponent<AxisMultiViewportPanner>();
		// The button cycles the panner's ViewportIndex between 0 and 1. Its label reads Custom
		// while index 0 (the presets page) is shown and Back while index 1 (the custom page) is
		// shown.
		UIExtensions.SetupValueCycle<int>(button, axisMultiViewportPanner.ViewportIndex, new List<OptionDescription<int>>
		{
			new OptionDescription<int>(0, "World.Category.Custom".AsLocaleKey()),
			new OptionDescription<int>(1, "General.Back".AsLocaleKey())
		});
		// NestOut after each Panel returns to the masked area, so the two panels are siblings
		// rather than nested.
		RectTransform presetsPanel = uIBuilder.Panel();
		uIBuilder.NestOut();
		RectTransform customPanel = uIBuilder.Panel();
		uIBuilder.NestOut();
		// AddViewport order sets the indices used by the cycle above: presetsPanel is 0,
		// customPanel is 1.
		axisMultiViewportPanner.AddViewport(presetsPanel);
		axisMultiViewportPanner.AddViewport(customPanel);
		uIBuilder.NestInto(presetsPanel);
		// ForceExpandHeight false keeps each button at the 64-unit preferred height instead of
		// stretching to fill the panel.
		uIBuilder.VerticalLayout(8f, 0f, Alignment.TopCenter).ForceExpandHeight.Value = false;
		uIBuilder.Style.PreferredHeight = 64f;
		// Arguments are locale key, icon, hidden search term, then the preset groups. An empty
		// term is stored too, so it clears any term left by a tagged category such as Social.
		AddHiddenSearchButton(uIBuilder, "World.Category.Everything", OfficialAssets.Graphics.Icons.SessionVisibility.Anyone, "", allSources, publicWorlds, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.Featured", OfficialAssets.Graphics.Icons.World_Categories.FeaturedRibbon, "", onlyWorlds, publicFeaturedWorlds, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		// MMC26 combines published worlds, a hidden "+mmc26" term, random order and the 200-item
		// page size.
		AddHiddenSearchButton(uIBuilder, "MMC26", OfficialAssets.Graphics.Badges.MMC26.GiftyMMC26, "+mmc26", onlyWorlds, publicWorlds, defaultSessionFilter, allAccessSessions, randomSort, mmcPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.PublishedWorlds", OfficialAssets.Graphics.Icons.World_Categories.Published_Worlds, "", onlyWorlds, publicWorlds, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		// Active sessions uses onlySessions with the minimum-users filter, so only sessions with
		// at least one user qualify.
		AddHiddenSearchButton(uIBuilder, "World.Category.ActiveSessions", OfficialAssets.Graphics.Icons.Dash.SessionMenu, "", onlySessions, publicWorlds, minimumUsersSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.ContactsSessions", OfficialAssets.Graphics.Icons.SessionVisibility.Contacts, "", onlySessions, publicWorlds, minimumContactsSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.HeadlessSessions", OfficialAssets.Graphics.Badges.Headless, "", onlySessions, publicWorlds, headlessSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.Social", OfficialAssets.Graphics.Icons.World_Categories.Social, "+social", allSources, publicWorlds, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		// Avatars is the only category using popularSort, ordering results by total visits
		// descending.
		AddHiddenSearchButton(uIBuilder, "World.Category.Avatars", OfficialAssets.Graphics.Icons.World_Categories.Avatars, "+avatar", allSources, publicWorlds, defaultSessionFilter, allAccessSessions, popularSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.Games", OfficialAssets.Graphics.Icons.World_Categories.Games, "+game", allSources, publicWorlds, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.Art", OfficialAssets.Graphics.Icons.World_Categories.Art, "+art", allSources, publicWorlds, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.Tutorials", OfficialAssets.Graphics.Icons.World_Categories.Tutorials, "+tutorial", allSources, publicWorlds, defaultSessionFilter, allAccessSessions, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.Educational", OfficialAssets.Graphics.Icons.World_Categories.Education, "+educational", allSources, publicWorlds, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.Random", OfficialAssets.Graphics.Icons._3rd_Party.Dice, "", onlyWorlds, publicWorlds, defaultSessionFilter, allAccessSessions, randomSort, defaultPaging);
		// MyWorlds and GroupWorlds pass seven groups instead of six; the extra owner group sets
		// ByOwner to the logged-in user or to empty.
		AddHiddenSearchButton(uIBuilder, "World.Category.MyWorlds", OfficialAssets.Graphics.Icons.Dash.MyWorlds, "", localWorlds, privateWorlds, byOwner, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		AddHiddenSearchButton(uIBuilder, "World.Category.GroupWorlds", OfficialAssets.Graphics.Icons.Dash.Contacts, "", localWorlds, privateWorlds, noOwner, defaultSessionFilter, allAccessSessions, defaultSort, defaultPaging);
		uIBuilder.NestOut();
		uIBuilder.NestInto(customPanel);
		// The scroll area with FitContent sized by preferred height lets the custom controls grow
		// past the panel and scroll vertically.
		uIBuilder.ScrollArea(Alignment.TopLeft);
		uIBuilder.VerticalLayout(8f, 0f).ForceExpandHeight.Value = false;
		uIBuilder.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		uIBuilder.Style.PreferredHeight = 32f;
		uIBuilder.Text("World.Filter.DataSources".AsLocaleKey("<color=" + RadiantUI_Constants.LABEL_HEX + ">{0}</color>"));
		Checkbox sessionsBox = uIBuilder.Checkbox("World.Filter.OpenedWorlds".AsLocaleKey(), true);
		Checkbox worldsBox = uIBuilder.Checkbox("World.Filter.ActiveSessions".AsLocaleKey(), true);
		Checkbox localBox = uIBuilder.Checkbox("World.Filter.PublishedWorlds".AsLocaleKey(), true);
		Checkbox dataSource = uIBuilder.Checkbox("World.Filter.LocalWorlds".AsLocaleKey(), false);
		// Syncing with the same variable names the presets write means that applying a category
		// moves these checkboxes, and ticking one changes the variable the presets target.
		sessionsBox.State.SyncWithVariable("Worlds.ShowOpenedWorlds");
		worldsBox.State.SyncWithVariable("Worlds.ShowSessions");
		localBox.State.SyncWithVariable("Worlds.ShowPublishedWorlds");
		dataSource.State.SyncWithVariable("Worlds.ShowLocalWorlds");
		uIBuilder.Text("World.Filter.BaseSearch".AsLocaleKey("<color=" + RadiantUI_Constants.LABEL_HEX + ">{0}</color>"));
		// Exposes the hidden search term that each category button sets, so it can be edited by
		// hand.
		uIBuilder.TextField().Text.Content.SyncWithVariable("Worlds.HiddenSearchTerm");
		uIBuilder.Spacer(8f);
		uIBuilder.Text("World.Filter.ByOwner".AsLocaleKey("<color=" + RadiantUI_Constants.LABEL_HEX + ">{0}</color>"));
		TextField textField = uIBuilder.TextField();
		// OwnerType is held on the text field's slot and synced to "Worlds.OwnerType". No preset
		// group sets it, so the User or Group choice survives switching categories.
		DynamicValueVariable<OwnerType> dynamicValueVariable = textField.Slot.AttachComponent<DynamicValueVariable<OwnerType>>();
		textField.Text.Content.SyncWithVariable("Worlds.ByOwner");
		dynamicValueVariable.Value.SyncWithVariable("Worlds.OwnerType");
		uIBuilder.ValueRadio("World.Filter.UserOwner".AsLocaleKey(), dynamicValueVariable.Value, OwnerType.User);
		uIBuilder.ValueRadio("World.Filter.GroupOwner".AsLocaleKey(), dynamicValueVariable.Value, OwnerType.Group);
		uIBuilder.Text("World.Filter.SubmittedToGroup".AsLocaleKey("<color=" + RadiantUI_Constants.LABEL_HEX + ">{0}</color>"));
		TextField groupField = uIBuilder.TextField();
		groupField.Text.Content.SyncWithVariable("Worlds.SubmittedTo");
		// The group field is editable only while InUniverse is true.
		groupField.EnabledField.DriveFrom(universeStatus.InUniverse, writeBack: false);
		uIBuilder.Checkbox("World.Filter.Featured".AsLocaleKey(), false).State.SyncWithVariable("Worlds.OnlyFeatured");
		uIBuilder.Checkbox("World.Filter.MyWorlds".AsLocaleKey(), false).State.SyncWithVariable("Worlds.OwnWorlds");
		uIBuilder.Spacer(8f);
		uIBuilder.Text("World.Filter.SessionFiltering".AsLocaleKey("<color=" + RadiantUI_Constants.LABEL_HEX + ">{0}</color>"));
		Text text = uIBuilder.Text("");
		Slider<int> slider = uIBuilder.Slider<int>(32f, 0, 0, 32, true);
		// The label's "n" argument is bound to the slider value, so the localized text shows the
		// current minimum as the slider moves.
		LocaleHelper.DriveLocalized(text.Content, "World.Filter.MinimumUsers", null, new Dictionary<string, object> { 
		{
			"n",
			slider.Value
		} });
		Text minimumContactsText = uIBuilder.Text("");
		Slider<int> minimumContactsSlider = uIBuilder.Slider<int>(32f, 0, 0, 32, true);
		LocaleHelper.DriveLocalized(minimumContactsText.Content, "World.Filter.MinimumContacts", null, new Dictionary<string, object> { 
		{
			"n",
			minimumContactsSlider.Value
		} });
		Checkbox onlyHeadless = uIBuilder.Checkbox("World.Filter.OnlyHeadless".AsLocaleKey(), false);
		Checkbox incompatible = uIBuilder.Checkbox("World.Filter.IncompatibleSessions".AsLocaleKey(), false);
		// The slider and checkboxes are bound after creation to the same session variables that
		// every session filter group writes.
		slider.Value.SyncWithVariable("Worlds.MinimumTotalUsers");
		minimumContactsSlider.Value.SyncWithVariable("Worlds.MinimumTotalContacts");
		onlyHeadless.State.SyncWithVariable("Worlds.OnlyHeadlessHosts");
		incompatible.State.SyncWithVariable("Worlds.IncompatibleSessions");
		// A ValueField on base.Slot holds the maximum access level for the radio buttons. Only the
		// maximum has a control here; the minimum is set only by the access groups.
		ValueField<SessionAccessLevel> valueField = base.Slot.AttachComponent<ValueField<SessionAccessLevel>>();
		valueField.Value.SyncWithVariable("Worlds.MaxAccessLevel");
		uIBuilder.Text("World.Filter.MaxAccessLevel".AsLocaleKey());
		uIBuilder.ValueRadio("World.AccessLevel.Anyone".AsLocaleKey(), valueField.Value, SessionAccessLevel.Anyone);
		uIBuilder.ValueRadio("World.AccessLevel.RegisteredUsers".AsLocaleKey(), valueField.Value, SessionAccessLevel.RegisteredUsers);
		uIBuilder.ValueRadio("World.AccessLevel.Contacts".AsLocaleKey(), valueField.Value, SessionAccessLevel.Contacts);
		uIBuilder.ValueRadio("World.AccessLevel.LAN".AsLocaleKey(), valueField.Value, SessionAccessLevel.LAN);
		uIBuilder.ValueRadio("World.AccessLevel.Private".AsLocaleKey(), valueField.Value, SessionAccessLevel.Private);
		uIBuilder.Text("World.Filter.MinimumUptime".AsLocaleKey());
		// Uptime is entered as a Time quantity between 0 and infinity. Only MinUptime gets a
		// control; MaxUptime is set only by the session filter groups.
		QuantityTextEditorParser<Time, double> quantityTextEditorParser = uIBuilder.QuantityField<Time, double>(new Time(0.0), new Time(double.PositiveInfinity), nullIfZero: true);
		quantityTextEditorParser.CompoundZeroHandling.Value = CompoundZeroHandling.Max;
		quantityTextEditorParser.CompoundFormatUnits.Add("second");
		quantityTextEditorParser.CompoundFormatUnits.Add("minute");
		quantityTextEditorParser.CompoundFormatUnits.Add("hour");
		quantityTextEditorParser.CompoundUseLongNames.Value = true;
		// With minute as the default unit, a bare number such as 5 is read as five minutes.
		// Display is composed from seconds, minutes and hours with long names.
		quantityTextEditorParser.DefaultUnit.Value = "minute";
		quantityTextEditorParser.ParsedValue.SyncWithVariable("Worlds.MinUptime");
		uIBuilder.Spacer(8f);
		uIBuilder.Text("World.Filter.Sorting".AsLocaleKey("<color=" + RadiantUI_Constants.LABEL_HEX + ">{0}</color>"));
		// These variables are named directly via VariableName rather than through
		// SyncWithVariable; the radio buttons below edit their Value fields.
		DynamicValueVariable<LegacyWorldListManager.SortDirection> sortDirection = base.Slot.AttachComponent<DynamicValueVariable<LegacyWorldListManager.SortDirection>>();
		sortDirection.VariableName.Value = "Worlds.SortDirection";
		DynamicValueVariable<LegacyWorldListManager.SortParameter> sortParameter = base.Slot.AttachComponent<DynamicValueVariable<LegacyWorldListManager.SortParameter>>();
		sortParameter.VariableName.Value = "Worlds.SortParameter";
		uIBuilder.ValueRadio("General.Sort.Ascending".AsLocaleKey(), sortDirection.Value, LegacyWorldListManager.SortDirection.Ascending);
		uIBuilder.ValueRadio("General.Sort.Descending".AsLocaleKey(), sortDirection.Value, LegacyWorldListManager.SortDirection.Descending);
		uIBuilder.Spacer(8f);
		// Six sort parameters are offered, covering each value the sort presets use:
		// FirstPublishTime, TotalVisits and Random.
		uIBuilder.ValueRadio("World.SortParameter.FirstPublishTime".AsLocaleKey(), sortParameter.Value, LegacyWorldListManager.SortParameter.FirstPublishTime);
		uIBuilder.ValueRadio("World.SortParameter.LastUpdateDate".AsLocaleKey(), sortParameter.Value, LegacyWorldListManager.SortParameter.LastUpdateDate);
		uIBuilder.ValueRadio("World.SortParameter.CreationDate".AsLocaleKey(), sortParameter.Value, LegacyWorldListManager.SortParameter.CreationDate);
		uIBuilder.ValueRadio("World.SortParameter.TotalVisits".AsLocaleKey(), sortParameter.Value, LegacyWorldListManager.SortParameter.TotalVisits);
		uIBuilder.ValueRadio("World.SortParameter.LastVisit".AsLocaleKey(), sortParameter.Value, LegacyWorldListManager.SortParameter.LastVisit);
		uIBuilder.ValueRadio("World.SortParameter.Random".AsLocaleKey(), sortParameter.Value, LegacyWorldListManager.SortParameter.Random);
	}

	/// <summary>
	/// Builds a preset button from the given groups, then adds one more entry storing hiddenSearch
	/// for "Worlds.HiddenSearchTerm". That entry is created on the DataPreset's own slot, so each
	/// button carries its own term outside the shared groups.
	/// </summary>
	private DataPreset AddHiddenSearchButton(UIBuilder ui, string presetName, Uri presetIcon, string hiddenSearch, params Slot[] presetRoots)
	{
		DataPreset dataPreset = AddPresetButton(ui, presetName, presetIcon, presetRoots);
		dataPreset.Entries.Add(CreatePresetValue<string>(dataPreset.Slot, "Worlds.HiddenSearchTerm", hiddenSearch));
		return dataPreset;
	}

	/// <summary>
	/// Creates and styles a button, then attaches a DataPreset and copies in the IDataPresetEntry
	/// components found on each given slot at this moment. The button's background follows the
	/// preset's IsActive: the default option (false) shows the inactive tab colour and the added
	/// option (true) the active one.
	/// </summary>
	private DataPreset AddPresetButton(UIBuilder ui, string presetName, Uri presetIcon, params Slot[] presetRoots)
	{
		Button button = ui.Button(presetIcon, presetName.AsLocaleKey());
		// Shrinks the label's maximum auto size to 80% of the style's value, so longer category
		// names fit beside the icon.
		button.Label.AutoSizeMax.Value *= 0.8f;
		button.Label.HorizontalAlign.Value = TextHorizontalAlignment.Left;
		button.Slot.Name = "Button - " + presetName;
		button.ConvertTintToAdditive();
		DataPreset dataPreset = ui.Current.AttachComponent<DataPreset>();
		// Entries are added in argument order. Passing the same slot twice would add its entries
		// twice.
		foreach (Slot obj in presetRoots)
		{
			foreach (IDataPresetEntry item in obj.GetComponents<IDataPresetEntry>(null, false))
			{
				dataPreset.Entries.Add(item);
			}
		}
		ValueOptionDescriptionDriver<bool> driver = button.EnsureOptionDescriptionDriver(dataPreset.IsActive);
		ValueOptionDescriptionDriver<bool>.Option inactiveOption = driver.DefaultOption;
		bool inactiveValue = false;
		colorX? backgroundColor = RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR;
		inactiveOption.SetupFrom(new OptionDescription<bool>(inactiveValue, default(LocaleString), backgroundColor));
		ValueOptionDescriptionDriver<bool>.Option activeOption = driver.Options.Add();
		bool activeValue = true;
		backgroundColor = RadiantUI_Constants.TAB_ACTIVE_BACKGROUND_COLOR;
		activeOption.SetupFrom(new OptionDescription<bool>(activeValue, default(LocaleString), backgroundColor));
		return dataPreset;
	}

	/// <summary>
	/// Attaches a pair to the slot: a DynamicValueVariable named by variable, and a DataPresetValue
	/// whose target is that variable's Value field and whose stored value is value. The
	/// DataPresetValue is returned so callers can drive its PresetValue, as done for SubmittedTo
	/// and ByOwner.
	/// </summary>
	private DataPresetValue<T> CreatePresetValue<T>(Slot slot, string variable, T value)
	{
		DataPresetValue<T> dataPresetValue = slot.AttachComponent<DataPresetValue<T>>();
		DynamicValueVariable<T> dynamicValueVariable = slot.AttachComponent<DynamicValueVariable<T>>();
		dynamicValueVariable.VariableName.Value = variable;
		dataPresetValue.TargetField.Target = dynamicValueVariable.Value;
		// Null (for DateTime?) and empty strings are kept as real stored values, not skipped, so
		// applying the preset writes them into the target.
		dataPresetValue.PresetValue.Value = value;
		return dataPresetValue;
	}
}
