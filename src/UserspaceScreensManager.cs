using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[GloballyRegistered]
[Category(new string[] { "Hidden" })]
public class UserspaceScreensManager : Component
{
    protected readonly SyncRef<UserLoginStatus> _loginStatus;
    protected readonly SyncRef<FenrefenEngine.UIX.Text> _unreadIndicator;

    public override int Version => 16;

    private void SetupLoggedInOnlyScreen(RadiantDashScreen screen)
    {
        if (!screen.ScreenEnabled.IsDriven)
        {
            if (_loginStatus.Target == null)
            {
                _loginStatus.Target = base.Slot.AttachComponent<UserLoginStatus>(runOnAttachBehavior: true);
            }

            screen.ScreenEnabled.DriveFrom(_loginStatus.Target.IsLoggedIn);
        }
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        RadiantDash dash = base.Slot.GetComponentInParents<RadiantDash>(null, excludeDisabled: true);
        GridContainerScreen home = AddHomeScreen(dash);
        AddWorldsScreen(dash);
        LegacyRadiantScreenWrapper<SessionControlDialog> sessionScreen = LegacyRadiantScreenWrapperHelper.AddLegacyScreen<SessionControlDialog>(dash, "Session", default(colorX?), OfficialAssets.Graphics.Icons.Dash.SessionSettings, 0.75f, 128f, null, null);
        AddSettingsScreen(dash);
        AddContactsScreen(dash);
        AddInventoryScreen(dash);
        dash.AttachScreen<DesktopScreen>("Desktop", default(colorX?), OfficialAssets.Graphics.Icons.Dash.Monitor);
        AddFileBrowserScreen(dash);
        AddMigrationScreen(dash);
        AddHelpScreen(dash);
        dash.AttachScreen<ExitScreen>("Exit", default(colorX?), OfficialAssets.Graphics.Icons.Dash.ExitApp);
        sessionScreen.Background.Value = UserspaceRadiantDash.DEFAULT_BACKGROUND;
        dash.CurrentScreen.Target = home;
        SetupDefaults();
    }

    private GridContainerScreen AddHomeScreen(RadiantDash dash)
    {
        GridContainerScreen screen = dash.AttachScreen<GridContainerScreen>("Home", default(colorX?), OfficialAssets.Graphics.Icons.General.Home);
        screen.GridContainer.Slot.AttachComponent<GridContainerPreset>().Initialize(typeof(HomeScreenInitializer));
        return screen;
    }

    private GridContainerScreen AddSettingsScreen(RadiantDash dash)
    {
        GridContainerScreen screen = dash.AttachScreen<GridContainerScreen>("Settings", default(colorX?), OfficialAssets.Graphics.Icons.Dash.Settings);
        screen.GridContainer.Slot.AttachComponent<GridContainerPreset>().Initialize(typeof(SettingsScreenInitializer));
        return screen;
    }

    private void AddContactsScreen(RadiantDash dash)
    {
        LegacyRadiantScreenWrapper<ContactsDialog> legacyScreen = LegacyRadiantScreenWrapperHelper.AddLegacyScreen<ContactsDialog>(dash, "Contacts", default(colorX?), OfficialAssets.Graphics.Icons.Dash.Contacts, 0.6f, 0f, null, SetupMessageIndicator);
        SetupLoggedInOnlyScreen(legacyScreen);
    }

    private void AddInventoryScreen(RadiantDash dash)
    {
        LegacyRadiantScreenWrapperHelper.AddLegacyScreen<InventoryBrowser>(dash, "Inventory", default(colorX?), OfficialAssets.Graphics.Icons.Dash.Inventory, 0.9f, 0f, InitializeLegacyInventoryBrowser, null);
    }

    private void AddFileBrowserScreen(RadiantDash dash)
    {
        LegacyRadiantScreenWrapperHelper.AddLegacyScreen<FileBrowser>(dash, "Files", default(colorX?), OfficialAssets.Graphics.Icons.Dash.Folder, 0.9f, 0f, null, null);
    }

    private void AddWorldsScreen(RadiantDash dash)
    {
        GridContainerScreen universeScreen = dash.AttachScreen<GridContainerScreen>("Worlds", default(colorX?), OfficialAssets.Graphics.Icons.Dash.Worlds);
        universeScreen.GridContainer.Slot.AttachComponent<GridContainerPreset>().Initialize(typeof(WorldsScreenInitializer));
    }

    private void AddMigrationScreen(RadiantDash dash)
    {
        GridContainerScreen screen = dash.AttachScreen<GridContainerScreen>("Migration", default(colorX?), OfficialAssets.Graphics.Icons.Dash.Migration);
        screen.GridContainer.Slot.AttachComponent<GridContainerPreset>().Initialize(typeof(MigrationScreenInitializer));
        SetupLoggedInOnlyScreen(screen);
    }

    private void AddHelpScreen(RadiantDash dash)
    {
        GridContainerScreen screen = dash.AttachScreen<GridContainerScreen>("Help", default(colorX?), OfficialAssets.Graphics.Icons.General.QuestionMark);
        screen.GridContainer.Slot.AttachComponent<GridContainerPreset>().Initialize(typeof(HelpScreenInitializer));
    }

    private void SetIcon(RadiantDashScreen screen, Uri icon)
    {
        if (screen != null)
        {
            screen.Icon.Value = icon;
        }
    }

    private void SetupDefaults()
    {
        RadiantDash dash = base.Slot.GetComponentInParents<RadiantDash>(null, excludeDisabled: true);

        // Grid screens
        GridContainerScreen home = dash.GetScreen((GridContainerScreen g) => g.HasPreset(typeof(HomeScreenInitializer)));
        GridContainerScreen migration = dash.GetScreen((GridContainerScreen g) => g.HasPreset(typeof(MigrationScreenInitializer)));
        GridContainerScreen world = dash.GetScreen((GridContainerScreen g) => g.HasPreset(typeof(WorldsScreenInitializer)));
        GridContainerScreen settings = dash.GetScreen((GridContainerScreen g) => g.HasPreset(typeof(SettingsScreenInitializer)));
        GridContainerScreen help = dash.GetScreen((GridContainerScreen g) => g.HasPreset(typeof(HelpScreenInitializer)));

        // Legacy screens
        LegacyRadiantScreenWrapper<SessionControlDialog> session = dash.GetScreen<LegacyRadiantScreenWrapper<SessionControlDialog>>();
        LegacyRadiantScreenWrapper<ContactsDialog> contacts = dash.GetScreen<LegacyRadiantScreenWrapper<ContactsDialog>>();
        LegacyRadiantScreenWrapper<InventoryBrowser> inventory = dash.GetScreen<LegacyRadiantScreenWrapper<InventoryBrowser>>();
        LegacyRadiantScreenWrapper<FileBrowser> files = dash.GetScreen<LegacyRadiantScreenWrapper<FileBrowser>>();

        // Other screens
        DesktopScreen desktop = dash.GetScreen<DesktopScreen>();
        ExitScreen exit = dash.GetScreen<ExitScreen>();

        // Setup labels
        home?.Label.DriveLocalized("Dash.Screens.Home");
        world?.Label.DriveLocalized("Dash.Screens.Worlds");
        session?.Label.DriveLocalized("Dash.Screens.Session");
        settings?.Label.DriveLocalized("Dash.Screens.Settings");
        contacts?.Label.DriveLocalized("Dash.Screens.Contacts");
        inventory?.Label.DriveLocalized("Dash.Screens.Inventory");
        desktop?.Label.DriveLocalized("Dash.Screens.Desktop");
        files?.Label.DriveLocalized("Dash.Screens.FileBrowser");
        migration?.Label.DriveLocalized("Migration.Title");
        help?.Label.DriveLocalized("Dash.Screens.Help");
        exit?.Label.DriveLocalized("Dash.Screens.Exit");

        // Setup icons
        SetIcon(home, OfficialAssets.Graphics.Icons.General.Home);
        SetIcon(world, OfficialAssets.Graphics.Icons.Dash.Worlds);
        SetIcon(migration, OfficialAssets.Graphics.Icons.Dash.Migration);
        SetIcon(session, OfficialAssets.Graphics.Icons.Dash.SessionSettings);
        SetIcon(settings, OfficialAssets.Graphics.Icons.Dash.Settings);
        SetIcon(contacts, OfficialAssets.Graphics.Icons.Dash.Contacts);
        SetIcon(inventory, OfficialAssets.Graphics.Icons.Dash.Inventory);
        SetIcon(desktop, OfficialAssets.Graphics.Icons.Dash.Monitor);
        SetIcon(files, OfficialAssets.Graphics.Icons.Dash.Folder);
        SetIcon(help, OfficialAssets.Graphics.Icons.General.QuestionMark);
        SetIcon(exit, OfficialAssets.Graphics.Icons.Dash.ExitApp);

        // Setup order
        if (home != null)
        {
            home.Slot.OrderOffset = -1000;
        }

        long orderOffset = 0;
        if (world != null)
        {
            world.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (contacts != null)
        {
            contacts.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (inventory != null)
        {
            inventory.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (session != null)
        {
            session.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (desktop != null)
        {
            desktop.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (files != null)
        {
            files.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (settings != null)
        {
            settings.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (migration != null)
        {
            migration.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
        if (help != null)
        {
            help.Slot.OrderOffset = orderOffset;
        }

        orderOffset += 10;
    }

    [SyncMethod(typeof(Action<RadiantDashButton>), new string[] { })]
    private static void SetupMessageIndicator(RadiantDashButton button)
    {
        Slot indicatorSlot = button.IconRect.Slot.AddSlot("Message Indicator");
        FenrefenEngine.UIX.RectTransform rect = indicatorSlot.AttachComponent<FenrefenEngine.UIX.RectTransform>();
        FenrefenEngine.UIX.Text text = indicatorSlot.AttachComponent<FenrefenEngine.UIX.Text>();
        UI_TextUnlitMaterial mat = indicatorSlot.AttachComponent<UI_TextUnlitMaterial>();
        rect.AddFixedPadding(0f, -10f, 0f, 0f);
        mat.OutlineColor.Value = RadiantUI_Constants.Neutrals.DARK;
        mat.OutlineThickness.Value = 0.4f;
        mat.FaceDilate.Value = 0.4f;
        text.Align = Alignment.BottomRight;
        text.AutoSizeMax.Value *= 0.9f;
        text.Size.Value *= 0.9f;
        text.Color.Value = RadiantUI_Constants.Neutrals.LIGHT;
        text.Material.Target = mat;
        text.Content.Value = "";
        button.World.GetGloballyRegisteredComponent<UserspaceScreensManager>()._unreadIndicator.Target = text;
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        if (_unreadIndicator.Target != null)
        {
            int amount = Engine.Cloud.Messages.TotalUnreadCount + Engine.Cloud.Contacts.ContactRequestCount;
            _unreadIndicator.Target.Content.Value = ((amount != 0) ? amount.ToString() : "");
        }
    }

    [SyncMethod(typeof(Action<InventoryBrowser>), new string[] { })]
    private static void InitializeLegacyInventoryBrowser(InventoryBrowser i)
    {
        InventoryBrowser.CurrentUserspaceInventory = i;
        i.OpenDefault();
    }

    private void FixBrokenTemplatePresets()
    {
        foreach (Facet component in base.Slot.GetComponentsInChildren<Facet>((Predicate<Facet>)null, excludeDisabled: true))
        {
            switch (component.Slot.Name)
            {
                case "AvatarCreator":
                    EnsureTemplate<AvatarCreatorFacetPreset>(component);
                    break;
                case "PasteFromClipboard":
                    EnsureTemplate<ClipboardPasteFacetPreset>(component);
                    break;
                case "FPS":
                    EnsureTemplate<FPS_FacetPreset>(component);
                    break;
                case "FreeformDash":
                    EnsureTemplate<FreeformDashFacetPreset>(component);
                    break;
                case "FullBodyCalibrator":
                    EnsureTemplate<FullBodyCalibratorFacetPreset>(component);
                    break;
                case "CustomNameplateVisibility":
                    EnsureTemplate<NameplateStyleFacetPreset>(component);
                    break;
                case "NameplateVisibility":
                    EnsureTemplate<NameplateVisibilityFacetPreset>(component);
                    break;
                case "NewWorld":
                    EnsureTemplate<NewWorldFacetPreset>(component);
                    break;
                case "OnlineStatus":
                    EnsureTemplate<OnlineStatusFacetPreset>(component);
                    break;
                case "OnlineUserCount":
                    EnsureTemplate<OnlineUserCountFacetPreset>(component);
                    break;
                case "Debug":
                    EnsureTemplate<OpenDebugFacetPreset>(component);
                    break;
                case "OpenHome":
                    EnsureTemplate<OpenHomeFacetPreset>(component);
                    break;
                case "SeatedMode":
                    EnsureTemplate<SeatedModeFacetPreset>(component);
                    break;
                case "ServerStatus":
                    EnsureTemplate<ServerStatusFacetPreset>(component);
                    break;
                case "Setup2FA":
                    EnsureTemplate<Setup2FAFacetPreset>(component);
                    break;
                case "UserProfile":
                    EnsureTemplate<SimpleProfileFacetPreset>(component);
                    break;
                case "StorageIndicator":
                    EnsureTemplate<StorageIndicatorFacetPreset>(component);
                    break;
                case "StreamAudio":
                    EnsureTemplate<StreamAudioFacetPreset>(component);
                    break;
                case "StreamingCamera":
                    EnsureTemplate<StreamingCameraFacetPreset>(component);
                    break;
                case "SyncStatus":
                    EnsureTemplate<SyncStatusFacetPreset>(component);
                    break;
                case "Time":
                    EnsureTemplate<TimeFacetPreset>(component);
                    break;
                case "VersionNumber":
                    EnsureTemplate<VersionNumberFacetPreset>(component);
                    break;
                case "VoiceMode":
                    EnsureTemplate<VoiceFacetPreset>(component);
                    break;
                case "LeaveWorld":
                    EnsureTemplate<WorldCloseFacetPreset>(component);
                    break;
            }
        }
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        int version = control.GetTypeVersion<UserspaceScreensManager>();
        if (version == Version)
        {
            return;
        }

        control.OnLoaded(this, delegate
        {
            RadiantDash dash = base.Slot.GetComponentInParents<RadiantDash>(null, excludeDisabled: true);
            if (dash == null)
            {
                UniLog.Warning("Dash is missing, skipping screens update:\n" + this);
            }
            else
            {
                if (version < 3)
                {
                    AddWorldsScreen(dash);
                }

                if (version < 4)
                {
                    dash.GetScreen<ExitScreen>().Slot.Destroy();
                    dash.AttachScreen<ExitScreen>("Screen");
                }

                if (version < 5)
                {
                    dash.AttachScreen<DesktopScreen>("Screen");
                }

                if (version < 7)
                {
                    AddMigrationScreen(dash);
                }

                if (version < 12)
                {
                    dash.GetScreen<LegacyRadiantScreenWrapper<ContactsDialog>>()?.Slot.Destroy();
                    dash.GetScreen<LegacyRadiantScreenWrapper<InventoryBrowser>>()?.Slot.Destroy();
                    dash.GetScreen<LegacyRadiantScreenWrapper<FileBrowser>>()?.Slot.Destroy();
                    AddContactsScreen(dash);
                    AddInventoryScreen(dash);
                    AddFileBrowserScreen(dash);
                }

                if (version < 13)
                {
                    GridContainerScreen legacyHome = dash.GetScreen((GridContainerScreen c) => c.HasPreset(typeof(HomeScreenInitializer)));
                    legacyHome.GetGridContainerPreset()?.Destroy();

                    legacyHome.Slot.OrderOffset++;
                    legacyHome.Label.DriveLocalized("<nobr>Old Home</nobr>");
                    legacyHome.Icon.Value = OfficialAssets.Graphics.Icons.Item.Deselect;

                    HomeScreenInitializer.CleanupLegacyFacets(legacyHome.GridContainer);
                    legacyHome.GridContainer.FacetsRoot.Target.GetComponentsInChildren<FacetPreset>()?.ForEach(p => p.Destroy());

                    AddHomeScreen(dash);
                }

                if (version < 14)
                {
                    AddSettingsScreen(dash);
                }

                if (version < 15)
                {
                    FixBrokenTemplatePresets();
                }

                if (version < 16)
                {
                    AddHelpScreen(dash);
                }

                SetupDefaults();
            }
        });
    }

    internal static void EnsureTemplate<T>(Facet facet) where T : TemplateFacetPreset, new()
    {
        if (facet.Slot.GetComponent<T>() != null)
        {
            return;
        }

        UniLog.Log("Repairing facet template for: " + facet.Slot.Name);
        facet.Slot.AttachComponent<T>();
    }
}
