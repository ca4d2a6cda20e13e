/*
 * Runs a multi-step modal wizard that logs into a second cloud chosen from JSON configs and asks
 * which account data to migrate from it, then submits a migration task to the current cloud.
 * BuildStep is the single place that sets CurrentState and redraws the SlideSwapRegion for a step.
 * The button handlers update the Sync flags and call ChangeStep or BuildStep to move between
 * steps. EnsureLogin is shared by the Account, group-loading and start steps, and it reuses the
 * session once the other cloud reports a current user. The password, the chosen config and the
 * loaded group list live in plain fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine
{
    /// <summary>
    /// Userspace-only wizard component; OnAttach creates its SlideSwapRegion and draws the Source
    /// step, and every later step is redrawn from scratch by BuildStep.
    /// </summary>
    [Category(new [] { "Hidden" })]
    public class MigrationDialog : Component
    {
        // Declaration order is significant: ChangeStep compares values with "<" to pick the slide
        // direction, so moving to a later member slides left and moving to an earlier one slides
        // right.
        public enum State 
        {
            Source,
            Account,
            MigrationType,
            ChooseData,
            ChooseGroups,
            ChooseOverwrite,
            ChooseHome,
            ConfirmStart
        }

        // Holds either a logged-in interface or an error text. A default instance, which
        // EnsureLogin returns when the two-factor prompt is dismissed, has both null, and callers
        // treat that as a silent cancel.
        public readonly struct LoginResult
        {
            public readonly SkyFrostInterface OtherCloud;
            public readonly string error;
            public LoginResult(SkyFrostInterface SkyFrost)
            {
                this.OtherCloud = SkyFrost;
                this.error = null;
            }
            public LoginResult(string error)
            {
                this.error = error;
                this.OtherCloud = null;
            }
        }

        // Keyed by group id in _groupsToMigrate; ShouldMigrate is mutable so checkbox state can be
        // copied back into the dictionary before the dialog moves to another step.
        public struct GroupForMigration 
        {
            public readonly string Name; 
            public bool ShouldMigrate;

            public GroupForMigration(string name, bool migrate) 
            {
                this.Name = name;
                this.ShouldMigrate = migrate;
            }
        }

        // Set together in OnSourceSelected; both are null until a source platform is chosen and
        // are cleared again on dispose.
        private SkyFrostConfig _otherCloudConfig;
        private SkyFrostInterface _otherCloud;
        // Plain fields hold the credentials across slide swaps, because the text fields are
        // destroyed whenever another step is built.
        private string _username;
        protected readonly SyncRef<TextField> _usernameField;
        private string _password;
        protected readonly SyncRef<TextField> _passwordField;

        protected readonly Sync<bool> _migrateFavorites;
        protected readonly Sync<bool> _overwriteFavorites;
        protected readonly Sync<bool> _preserveOldHome;

        protected readonly Sync<bool> _migrateContacts;
        protected readonly Sync<bool> _migrateMessageHistory;
        protected readonly Sync<bool> _migrateRecords;
        protected readonly Sync<bool> _migrateCloudVariables;
        protected readonly Sync<bool> _migratedCloudVariableDefinitions;

        protected readonly Sync<bool> _migrateGroups;
        // Filled only by LoadGroupsPressed with groups the source user administers; it survives
        // step changes so the checkboxes can be redrawn when the user returns to ChooseGroups.
        private Dictionary<string, GroupForMigration> _groupsToMigrate = new Dictionary<string, GroupForMigration>();
        protected readonly SyncRef<Slot> _groupsRoot;
        protected readonly SyncRef<Text> _groupsMessage;
        protected readonly SyncRef<Button> _loadGroupsButton;

        protected readonly Sync<State> CurrentState;
        protected readonly SyncRef<SlideSwapRegion> _swapRegion;

        public override bool UserspaceOnly => true;
        // Remembers the message-history choice while contacts are unticked, so that ticking
        // contacts again restores what the user had picked.
        private bool _previousMessageHistoryState = true;

        // Falls back to a red rich-text marker when no config has been loaded or it has no
        // platform name.
        public string SourcePlatformName => _otherCloudConfig?.Platform?.Name ?? "<color=red>N/A</color>";
        // Prefills the Account step, preferring the username recorded from an earlier migration
        // over the current account's own name.
        protected string DefaultMigrationUsername => this.Cloud.CurrentUser.MigratedData?.Username ?? this.Cloud.CurrentUser.Username;

        protected override void OnDispose()
        {
            // Drops the stored password and the source session so they do not outlive the dialog.
            _password = null;
            _otherCloudConfig = null;
            _otherCloud = null;
            _groupsToMigrate.Clear();
            base.OnDispose();
        }

        protected override void OnChanges()
        {
            base.OnChanges();
            // GetWasChangedAndClear reports each contacts toggle once. Unticking saves and forces
            // message history off; ticking restores the saved value, e.g. history on, contacts off
            // then on gives history on again.
            if (_migrateContacts.GetWasChangedAndClear()) // Message history and contacts go hand in hand
            {
                if (_migrateContacts.Value)
                {
                    _migrateMessageHistory.Value = _previousMessageHistoryState;
                }
                else
                {
                    _previousMessageHistoryState = _migrateMessageHistory.Value;
                    _migrateMessageHistory.Value = false;
                }
            }
        }


        private void BuildStep(State targetState, SlideSwapRegion.Slide slide = SlideSwapRegion.Slide.Left) 
        {
            // With favorites off there is nothing to overwrite, so both the overwrite and
            // home-preservation questions are skipped and _preserveOldHome keeps whatever value it
            // already had.
            if (targetState == State.ChooseOverwrite && !_migrateFavorites.Value) // Skip overwrite if we're not migrating favorites
            {
                CurrentState.Value = State.ConfirmStart;
                targetState = State.ConfirmStart;
            }
            else if (CurrentState.Value == State.Account && targetState != State.Account) 
            {
                // if the current state is Account, we need to save the password field before swapping slides
                if (!string.IsNullOrEmpty(this._passwordField.Target.TargetString)) 
                {
                    // An empty field leaves the stored password alone, so a value supplied through
                    // SetPassword survives unless the field has text, which then replaces it.
                    this._password = this._passwordField.Target.TargetString;
                }

                CurrentState.Value = targetState;
            }
            else 
            {
                CurrentState.Value = targetState;
            }

            // Swap replaces the visible slide and returns a builder rooted in the new one, so
            // every widget below belongs only to the step being shown.
            UIBuilder ui = this._swapRegion.Target.Swap(slide, 0.5f);
            RadiantUI_Constants.SetupDefaultStyle(ui);
            ui.Style.MinHeight = 32f;
            ui.Style.MinWidth = 32f;

            this.Slot.SetContainerTitle(
                "Migration.Dialog.Title".AsLocaleKey()
            );
            ui.Style.TextAlignment = Alignment.MiddleLeft;
            ui.Style.ForceExpandHeight = false;
            ui.VerticalLayout(4f, 4f);
            switch (targetState)
            {
                case State.Source:
                    ui.Text(
                        "Migration.Dialog.Source".AsLocaleKey()
                    );
                    ui.VerticalLayout(4f, 4f);
                    // Each JSON file under the Migrations folder, at any depth, becomes one button
                    // that passes its path to OnSourceSelected, which parses the file again.
                    foreach (string file in Directory.EnumerateFiles(Path.Combine(Engine.AppPath, "Migrations"), "*.json", SearchOption.AllDirectories))
                    {
                        try
                        {
                            var config = JsonSerializer.Deserialize<SkyFrostConfig>(File.ReadAllText(file));
                            ui.Button(config.Platform.Name, OnSourceSelected, file);
                        }
                        catch (Exception e)
                        {
                            // A file that fails to parse, or that has no platform, is logged and
                            // left out without stopping the loop.
                            UniLog.Warning($"Exception parsing configuration {file}:\n{e}");
                        }
                    }
                    ui.NestOut();
                    ui.Button(
                        "General.Cancel".AsLocaleKey(),
                        CancelPressed
                    );
                    break;
            
                case State.Account:
                    ui.Text(
                        "Migration.Dialog.AccountDescription".AsLocaleKey(null, ("platform", this.SourcePlatformName as object))
                    );
                    ui.Style.ForceExpandHeight = true;
                    ui.VerticalLayout(4f, 4f);
                    ui.Style.MinHeight = 50;
                    // Both fields are recreated each time this step is drawn and stored in
                    // SyncRefs so BuildStep and EnsureLogin can read their text later.
                    this._usernameField.Target = ui.HorizontalElementWithLabel(
                        "Migration.SourceUsername".AsLocaleKey(null, ("platform", this.SourcePlatformName as object)), 
                        0.2f, () => ui.TextField("", false, null, true)
                    );

                    this._passwordField.Target = ui.HorizontalElementWithLabel(
                        "Migration.SourcePassword".AsLocaleKey(null, ("platform", this.SourcePlatformName as object)),
                        0.2f, 
                        () => ui.PasswordField()
                    );
                    // Prefill order: the username from an earlier login attempt, otherwise
                    // DefaultMigrationUsername.
                    if (!string.IsNullOrEmpty(this._username))
                    {
                        this._usernameField.Target.TargetString = this._username;
                    }
                    else 
                    {
                        this._usernameField.Target.TargetString = this.DefaultMigrationUsername;
                    }

                    if (!string.IsNullOrEmpty(this._password))
                    {
                        this._passwordField.Target.TargetString = this._password;
                    }
                    ui.NestOut();
                    ui.Style.MinHeight = 50;
                    // Next does not advance directly; CheckLoginAndNext logs in first and only
                    // changes step on success.
                    ui.Button(
                        "General.Next".AsLocaleKey(),
                        CheckLoginAndNext,
                        State.MigrationType 
                    );
                    ui.Button(
                        "General.Cancel".AsLocaleKey(),
                        CancelPressed
                    );
                    break;

                case State.MigrationType:
                    ui.Style.ForceExpandHeight = true;
                    ui.Style.MinHeight = 200;
                    ui.Text(
                        "Migration.DataSelection.Title".AsLocaleKey(),
                        true, Alignment.MiddleLeft
                    );
                    ui.VerticalLayout(4f, 4f);
                    ui.Style.MinHeight = 100;
                    // Everything ticks all data flags via SetAllData and jumps straight to
                    // ChooseGroups, bypassing the per-item checkboxes.
                    ui.Button(
                        "Migration.DataSelection.Everything".AsLocaleKey(),
                        ChooseAllData
                    );
                    ui.Button(
                        "Migration.DataSelection.Choose".AsLocaleKey(),
                        ChangeStep,

                        State.ChooseData
                    );
                    ui.Button(
                        "General.Cancel".AsLocaleKey(),
                        CancelPressed
                    );
                    ui.NestOut();
                    break;

                case State.ChooseData:

                    ui.Style.ForceExpandHeight = true;

                    ui.VerticalLayout(4f, 4f);
                    ui.Text(
                        "Migration.DataSelection.Title".AsLocaleKey(),
                        true, Alignment.MiddleLeft
                    );
                    ui.Checkbox("Migration.DataSelection.Favorites".AsLocaleKey(), true, false).TargetState.Target = _migrateFavorites;
                    ui.Checkbox("Migration.DataSelection.Contacts".AsLocaleKey(), true, false).TargetState.Target = _migrateContacts;

                    // Horizontal row that indents the message-history checkbox under contacts with
                    // a corner glyph.
                    ui.HorizontalLayout(4f, 0f, 0f, 0f, 0f, Alignment.MiddleLeft).ForceExpand = false;
                    ui.Panel();
                    ui.Text("┗", false, Alignment.MiddleRight).Size.Value = 32;
                    ui.NestOut();
                    ui.Style.MinWidth = 400;

                    var messageHistory = ui.Checkbox("Migration.DataSelection.Message History".AsLocaleKey(), true, false);
                    messageHistory.TargetState.Target = _migrateMessageHistory;
                    // The checkbox can only be clicked while contacts is ticked; OnChanges keeps
                    // the value itself in step.
                    messageHistory.Slot.GetComponent<Button>().EnabledField.DriveFrom(_migrateContacts); // conversations are managed on the contact so tightly link those

                    ui.NestOut();
                    ui.Style.MinWidth = 32;
                    ui.Checkbox("Migration.DataSelection.InventoryWorld".AsLocaleKey(), true, false).TargetState.Target = _migrateRecords;
                    ui.Checkbox("Migration.DataSelection.CloudVariable.Definitions".AsLocaleKey(), true, false).TargetState.Target = _migratedCloudVariableDefinitions;
                    ui.Checkbox("Migration.DataSelection.CloudVariable.Values".AsLocaleKey(), true, false).TargetState.Target = _migrateCloudVariables;
                    ui.NestOut();

                    ui.Style.MinHeight = 50;
                    ui.HorizontalLayout(4f, 4f);
                    ui.Button("General.Previous".AsLocaleKey(), ChangeStep, State.MigrationType);
                    // Next goes to ChooseGroups; BuildStep later redirects the step after that
                    // when favorites are off.
                    ui.Button("General.Next".AsLocaleKey(), ChangeStep, State.ChooseGroups);
                    ui.NestOut();
                    break;
                case State.ChooseGroups:
                    ui.Style.MinHeight = 50;
                    ui.Panel();
                    ui.Text("Migration.Groups.Introduction".AsLocaleKey());
                    ui.NestOut();

                    ui.Style.MinHeight = 25;

                    ui.Checkbox("Migration.Groups.Title".AsLocaleKey(), true, false).TargetState.Target = _migrateGroups;

                    ui.Style.MinHeight = 40;
                    ui.Panel();
                    ui.Text("Migration.Groups.Description".AsLocaleKey());
                    ui.NestOut();

                    ui.Style.MinHeight = 50;
                    // Clickable only while migrating groups is ticked; LoadGroupsPressed destroys
                    // it after a successful membership lookup.
                    this._loadGroupsButton.Target = ui.Button("Migration.Groups.LoadGroups".AsLocaleKey(), LoadGroupsPressed);
                    this._loadGroupsButton.Target.EnabledField.DriveFrom(_migrateGroups);

                    ui.Style.ForceExpandHeight = true;
                    ui.Style.MinHeight = 300;
                    ui.Panel();
                    this._groupsMessage.Target = ui.Text("", true, Alignment.MiddleCenter);
                    // Hidden until SetGroupsMessage receives a non-empty text.
                    this._groupsMessage.Target.Slot.ActiveSelf = false;

                    ui.ScrollArea(Alignment.TopCenter);

                    ui.Style.ForceExpandHeight = false;
                    ui.VerticalLayout(4, 4, childAlignment: Alignment.TopLeft);
                    ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);

                    // The scroll content root is kept so AddGroupCheckboxes can rebuild the group
                    // list in place after an async load.
                    this._groupsRoot.Target = ui.Root;
                    if (_groupsToMigrate.Count > 0)
                    {
                        // Returning to this step redraws groups loaded earlier with their saved
                        // ticks instead of requiring another fetch.
                        AddGroupCheckboxes(this._groupsToMigrate);
                    }

                    ui.NestOut();
                    ui.NestOut();

                    ui.Style.ForceExpandHeight = true;
                    ui.Style.MinHeight = 50;
                    ui.HorizontalLayout(4f, 4f);
                    // Both directions pass through SaveGroupSelectionAndChange so ticks are copied
                    // into _groupsToMigrate before the checkboxes are destroyed.
                    ui.Button("General.Previous".AsLocaleKey(), SaveGroupSelectionAndChange, State.ChooseData);
                    ui.Button("General.Next".AsLocaleKey(), SaveGroupSelectionAndChange, State.ChooseOverwrite);
                    ui.NestOut();
                    break;
                case State.ChooseOverwrite:
                    ui.Style.MinHeight = 50;
                    ui.Panel();
                    ui.Text("Migration.DataSelection.Favorites.OverwriteTitle".AsLocaleKey(), true, Alignment.MiddleLeft);
                    ui.NestOut();


                    ui.Style.MinHeight = 60;
                    ui.Panel();
                    ui.Text("Migration.DataSelection.Favorites.Description".AsLocaleKey(), true, Alignment.MiddleLeft);
                    ui.NestOut();

                    ui.Style.MinHeight = 50;
                    ui.HorizontalLayout(4f, 4f);
                    // Either answer records the choice and continues to ChooseHome.
                    ui.Button("General.Yes".AsLocaleKey(), SetOverwrite, true);
                    ui.Button("General.No".AsLocaleKey(), SetOverwrite, false);
                    ui.NestOut();
                    ui.Button("General.Previous".AsLocaleKey(), ChangeStep, State.ChooseGroups);
                    break;
                case State.ChooseHome:
                    ui.Style.MinHeight = 50;
                    ui.Panel();
                    ui.Text("Migration.DataSelection.Home.Title".AsLocaleKey(), true, Alignment.MiddleLeft);
                    ui.NestOut();

                    ui.Style.MinHeight = 60;
                    ui.Panel();
                    ui.Text("Migration.DataSelection.Home.Description".AsLocaleKey(), true, Alignment.MiddleLeft);
                    ui.NestOut();

                    ui.Style.MinHeight = 50;
                    ui.HorizontalLayout(4f, 4f);
                    // Either answer records the choice and continues to ConfirmStart.
                    ui.Button("General.Yes".AsLocaleKey(), SetPreserveHome, true);
                    ui.Button("General.No".AsLocaleKey(), SetPreserveHome, false);
                    ui.NestOut();
                    ui.Button("General.Previous".AsLocaleKey(), ChangeStep, State.ChooseOverwrite);
                    break;
                case State.ConfirmStart:
                    ui.Style.ForceExpandHeight = true;
                    ui.Style.MinHeight = 250;
                    ui.Panel();
                    ui.Text("Migration.Summary".AsLocaleKey(), true, Alignment.MiddleLeft);
                    ui.NestOut();

                    ui.Style.MinHeight = 50;
                    ui.HorizontalLayout(4f, 4f);
                    ui.Button("General.Cancel".AsLocaleKey(), CancelPressed);
                    // Start builds the migration config and performs the final login check; see
                    // StartMigrationPressed.
                    ui.Button("Migration.Start".AsLocaleKey(), StartMigrationPressed);
                    ui.NestOut();
                    break;
            }
        }

        [SyncMethod(typeof(Delegate), null)]
        public void SetOverwrite(IButton button, ButtonEventData data, bool overwrite) 
        {
            // Stores the favorites-overwrite answer, later passed to CreateMigrationTask
            // separately from the config.
            this._overwriteFavorites.Value = overwrite;
            ChangeStep(button, data, State.ChooseHome);
        }

        [SyncMethod(typeof(Delegate), null)]
        public void SetPreserveHome(IButton button, ButtonEventData data, bool overwrite) 
        {
            // The bool parameter is the preserve-home answer, copied into the config as
            // PreserveOldHome.
            this._preserveOldHome.Value = overwrite;
            ChangeStep(button, data, State.ConfirmStart);
        }

        // Sets every data flag except groups to the same value, and syncs
        // _previousMessageHistoryState so a later contacts toggle restores this value rather than
        // an older one.
        public void SetAllData(bool to = true) 
        {
            _migrateMessageHistory.Value = to;
            _previousMessageHistoryState = to;
            _migrateContacts.Value = to;
            _migrateCloudVariables.Value = to;
            _migratedCloudVariableDefinitions.Value = to;
            _migrateFavorites.Value = to;
            _migrateRecords.Value = to;
        }

        [SyncMethod(typeof(Delegate), null)]
        public void ChooseAllData(IButton button, ButtonEventData eventData) 
        {
            this.SetAllData();
            this.ChangeStep(button, eventData, State.ChooseGroups);
        }

        // Reads CurrentState before BuildStep changes it, e.g. ChooseGroups (4) to ChooseData (3)
        // gives a right slide, and Account (1) to MigrationType (2) a left one.
        [SyncMethod(typeof(Delegate), null)]
        public void ChangeStep(IButton butoon, ButtonEventData eventData, State targetState) 
        {
            var slide = this.CurrentState.Value < targetState ? SlideSwapRegion.Slide.Left : SlideSwapRegion.Slide.Right;
            this.BuildStep(targetState, slide);
        }

        // Checkbox slot names hold group ids, set in AddGroupCheckboxes; checkboxes whose names
        // are not keys in the dictionary are ignored.
        [SyncMethod(typeof(Delegate), null)]
        public void SaveGroupSelectionAndChange(IButton butoon, ButtonEventData eventData, State targetState) 
        {
            // Save the group selection state
            var checkboxes = this._groupsRoot.Target.GetComponentsInChildren<Checkbox>();

            if (checkboxes.Count > 0) 
            {
                foreach (var checkbox in checkboxes) 
                {
                    if (_groupsToMigrate.TryGetValue(checkbox.Slot.Name, out var group)) 
                    {
                        // The dictionary returns a copy of the struct, so the changed copy must be
                        // written back under the same key.
                        group.ShouldMigrate = checkbox.IsChecked;
                        _groupsToMigrate[checkbox.Slot.Name] = group;
                    }
                }
            }
            ChangeStep(butoon, eventData, targetState);
        }

        // Lets outside code supply the password; while the Account step is shown it advances to
        // MigrationType without a login check.
        public void SetPassword(string password) 
        {
            this._password = password;
            if (CurrentState.Value == State.Account) 
            {
                BuildStep(State.MigrationType);
            }
        }

        protected async Task<LoginResult> EnsureLogin() 
        {
            // A session that already has a user is reused, so later callers skip a second login.
            if (this._otherCloud.CurrentUser != null) 
            {
                return new LoginResult(this._otherCloud);
            }

            // Field text is read only while the Account step is on screen; from other steps the
            // stored credentials are used.
            if (CurrentState.Value == State.Account) 
            {
                this._username = this._usernameField.Target.TargetString;
                this._password = this._passwordField.Target.TargetString;
            }

            var login = await this._otherCloud.Session.Login(this._username, new PasswordLogin(this._password), this._otherCloud.SecretMachineId, true, null);
            // As long as the response content is "TOTP", a modal asks for a code and the login is
            // retried with it; an empty or dismissed code returns the default result.
            while (login.Content == "TOTP") 
            {
                string code = await this.Slot.OpenModalOverlay(new float2(0.25f, 0.25f)).Slot.AttachComponent<TwoFactorCodeDialog>().Task;
                if (string.IsNullOrEmpty(code)) 
                {
                    return default;
                }
                login = await this._otherCloud.Session.Login(this._username, new PasswordLogin(this._password), this._otherCloud.SecretMachineId, true, code);
            }

            if (!login.IsOK) 
            {
                 // A failed login turns the response content into the error text shown by the
                 // caller.
                 return new LoginResult(login.Content);
            }

            return new LoginResult(this._otherCloud);
        }

        [SyncMethod(typeof(Delegate), null)]
        public void CheckLoginAndNext(IButton button, ButtonEventData eventData, State next) 
        {
            // Disabled up front so repeated clicks cannot start parallel logins; every failure
            // path enables it again.
            button.Enabled = false;

            this.StartTask(async () => 
            {
                button.LabelText = LocaleHelper.GetLocalized(this, "General.Loading");
                var result = await EnsureLogin();
                if (result.OtherCloud == null) 
                {
                    if (result.error != null) 
                    {
                        // The label shows the error for four seconds, then ShowErrorOnButton
                        // restores the Next text.
                        ShowErrorOnButton(button, LocaleHelper.GetLocalized(this, "Migration.Error", null, ("error", result.error as object)), LocaleHelper.GetLocalized(this, "General.Next"));
                    }
                    button.Enabled = true;
                    return;
                }

                ChangeStep(button, eventData, next);
            });
        }

        protected override void OnAttach()
        {
            // The swap region must exist before the first BuildStep, which swaps slides inside it.
            _swapRegion.Target = this.Slot.AttachComponent<SlideSwapRegion>();
            BuildStep(State.Source);
        }

        // Safe to call before ChooseGroups has been drawn, since it returns while no text is
        // bound; an empty message hides the text.
        public void SetGroupsMessage(string message) 
        {
            if (_groupsMessage.Target == null) return;

            this._groupsMessage.Target.Slot.ActiveSelf = !string.IsNullOrEmpty(message);
            this._groupsMessage.Target.Content.Value = message;
        }

        [SyncMethod(typeof(Delegate), null)]
        private void LoadGroupsPressed(IButton button, ButtonEventData eventData) 
        {
            // Stays disabled while fetching; each early return after a failure enables it again.
            button.Enabled = false;
            this.StartTask(async () => 
            {
                SetGroupsMessage(LocaleHelper.GetLocalized(this, "Migration.Groups.Fetching"));
                
                LoginResult result = await EnsureLogin();
                if (result.OtherCloud == null) 
                {
                    if (result.error != null) 
                    {
                        SetGroupsMessage(LocaleHelper.GetLocalized(this, "Migration.Groups.Fetching.LoginFailed", null, ("error", result.error as object)));
                    }
                    button.Enabled = true;
                    return;
                }

                SkyFrostInterface skyFrost = result.OtherCloud;

                CloudResult<List<Membership>> membershipLookup = await skyFrost.Groups.GetUserGroupMemeberships();
                if (!membershipLookup.IsOK) 
                {
                    SetGroupsMessage(LocaleHelper.GetLocalized(this, "Migration.Groups.Fetching.Error", null, ("error", membershipLookup.Content as object)));
                    button.Enabled = true;
                    return;
                }

                _loadGroupsButton.Target.Slot.Destroy();

                 // Clear _groupsToMigrate if there are already items in it in-case they press it twice or something
                this._groupsToMigrate.Clear();

                // With no memberships at all the button is already gone, so only the message is
                // left on screen.
                if (membershipLookup.Entity.Count == 0) 
                {
                    SetGroupsMessage(LocaleHelper.GetLocalized(this, "Migration.Groups.NoGroups", null, ("platform", this.SourcePlatformName as object)));
                    return;
                }

                foreach (Membership groupMember in membershipLookup.Entity) 
                {
                    // Each group is fetched one after another; failed lookups are skipped without
                    // a message.
                    CloudResult<Group> group = await skyFrost.Groups.GetGroup(groupMember.GroupId);

                    if (group.IsOK) 
                    {
                        // Only groups whose admin is the logged-in source user are offered, and
                        // each starts unticked.
                        if (group.Entity.AdminUserId == skyFrost.CurrentUserID) 
                        {
                            _groupsToMigrate.Add(group.Entity.GroupId, new GroupForMigration(group.Entity.Name, false));
                        }
                    }
                }

                if (_groupsToMigrate.Count > 0) 
                {
                    AddGroupCheckboxes(_groupsToMigrate);
                    SetGroupsMessage("");
                }
                else 
                {
                    SetGroupsMessage(LocaleHelper.GetLocalized(this, "Migration.Groups.NotGroupAdmin", null, ("platform", this.SourcePlatformName as object)));
                }
            });
        }

        private void AddGroupCheckboxes(Dictionary<string, GroupForMigration> groups) 
        {
            // Clears the previous rows first so repeated loads or step revisits do not duplicate
            // checkboxes.
            _groupsRoot.Target.DestroyChildren();

            UIBuilder ui = new UIBuilder(_groupsRoot.Target);
            RadiantUI_Constants.SetupDefaultStyle(ui);
            ui.Style.MinHeight = 32;

            foreach (var group in groups) 
            {
                var checkbox = ui.Checkbox(group.Value.Name, false, false);
                // The slot name carries the group id so SaveGroupSelectionAndChange can map the
                // tick back to its dictionary entry.
                checkbox.Slot.Name = group.Key;
                // Rows can be ticked only while migrating groups is enabled.
                checkbox.Slot.GetComponent<Button>().EnabledField.DriveFrom(_migrateGroups);
                checkbox.IsChecked = group.Value.ShouldMigrate;
            }
        }

        public void ShowErrorOnButton(IButton button, string error, string restoreText) 
        {
            button.LabelText = error;
            // After four seconds the label is set to restoreText, whatever the button shows at
            // that moment.
            RunInSeconds(4f, delegate 
            {
                button.LabelText = restoreText;
            });
        }

        [SyncMethod(typeof(Delegate), null)]
        private void OnSourceSelected(IButton button, ButtonEventData eventData, string file) 
        {
            this._otherCloudConfig = JsonSerializer.Deserialize<SkyFrostConfig>(File.ReadAllText(file));
            // Builds a fresh source interface from the config with two new GUID strings, the first
            // with its dashes removed, 32 hex characters instead of 36.
            this._otherCloud = new SkyFrostInterface(Guid.NewGuid().ToString().Replace("-", ""), Guid.NewGuid().ToString(), this._otherCloudConfig);
            BuildStep(State.Account);
        }

        [SyncMethod(typeof(Delegate), null)]
        private void StartMigrationPressed(IButton button, ButtonEventData eventData)
        {
            button.Enabled = false;
            string originalText = button.LabelText;
            var config = new AccountMigrationConfig();

            // Starts from a cleared config so only the flags set below are enabled.
            config.ClearAll();
            config.MigrateContacts = _migrateContacts.Value;
            config.MigrateMessageHistory = _migrateMessageHistory.Value;
            config.MigrateCloudVariables = _migrateCloudVariables.Value;
            config.MigrateCloudVariableDefinitions = _migratedCloudVariableDefinitions.Value;
            config.MigrateUserRecords = _migrateRecords.Value;
            config.MigrateGroups = _migrateGroups.Value;
            config.PreserveOldHome = _preserveOldHome.Value;
            // A group list is sent only when groups are enabled and some were loaded; it may still
            // be empty if none were ticked.
            if (config.MigrateGroups && _groupsToMigrate.Count > 0) 
            {
                HashSet<string> groupsToMigrate = new HashSet<string>();

                foreach (var group in _groupsToMigrate) 
                {
                    if (group.Value.ShouldMigrate) 
                    {
                        groupsToMigrate.Add(group.Key);
                    }
                }
                config.GroupsToMigrate = groupsToMigrate;
            }

            // Favorites are not part of the config, so the empty-selection check has to test them
            // separately before reporting nothing selected.
            if (!config.IsMigratingSomething && !_migrateFavorites.Value)
            {
                button.Enabled = true;
                this.ShowErrorOnButton(button, LocaleHelper.GetLocalized(this, "Migration.NothingSelected"), originalText);
                return;
            }
            this.StartTask(async () => 
            {
                // A login cancelled at the two-factor prompt only enables the button again, with
                // no message.
                LoginResult result = await EnsureLogin();
                if (result.OtherCloud == null) 
                {
                    button.Enabled = true;
                    if (result.error != null) 
                    {
                        UniLog.Warning("Login Error: " + result.error);
                        this.ShowErrorOnButton(button, LocaleHelper.GetLocalized(this, "Migration.Error", null, ("error", result.error as object)), originalText);
                    }
                    return;
                }
                // Hands the source session and the identifiers of the source interface to the
                // current cloud, along with the favorites and overwrite choices.
                CloudResult<List<AccountMigrationTask>> task = await this.Cloud.Migration.CreateMigrationTask(new MigrationInitialization 
                {
                    SourceSession = result.OtherCloud.Session.CurrentSession,
                    Config = config,
                    SourceCloudConfig = _otherCloudConfig,
                    SourceSecretMachineID = _otherCloud.SecretMachineId,
                    SourceUID = _otherCloud.UID,
                }, this._migrateFavorites.Value, this._overwriteFavorites.Value);

                if (task.IsOK) 
                {
                    // On success the migration status is refreshed at once and the dialog is
                    // closed.
                    this.Cloud.Migration.ForceMigrationTaskUpdate();
                    this.Slot.CloseModalOverlay();
                }
                else 
                {
                    UniLog.Warning("Migration Creation Error: " + task.Content);
                    button.Enabled = true;
                    this.ShowErrorOnButton(button, LocaleHelper.GetLocalized(this, "Migration.Error", null, ("error", task.Content as object)), originalText);
                }
            });
        }

        // Closes the modal without sending anything; the stored credentials are cleared only when
        // the component is disposed.
        [SyncMethod(typeof(Delegate), null)]
        private void CancelPressed(IButton button, ButtonEventData eventData) => this.Slot.CloseModalOverlay();
        
    }
}
