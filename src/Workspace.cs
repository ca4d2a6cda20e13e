/*
 * Keeps this slot's contents in step with a cloud record that is addressed by owner and workspace
 * path. OnChanges picks the owner, either a valid override or the logged-in user, and loads the
 * record into the slot when the owner or path changes, or builds the default content instead.
 * Edits call MarkModified, and OnCommonUpdate then calls SaveChanges once the modification time
 * reaches AutosaveDelay. SaveChanges serializes the slot and writes it to the record in the
 * background, and a registered exit task also saves. All of this work runs only through CanUpdate,
 * which shuts it off while a load is in progress.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.Store;
using FenrefenEngine.UIX;
using SkyFrost.Base;
namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class Workspace : Component, ICustomInspector, IWorker, IWorldElement, IModifiedEventReceiver, IComponent, IComponentBase, IDestroyable, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public readonly UserRef User;

    public readonly Sync<string> OverrideOwnerId;

    [NoContinuousParsing]
    public readonly Sync<string> WorkspacePath;

    public readonly SyncDelegate<Action<Slot>> InitializeWorkspace;

    public readonly Sync<bool> ReadOnly;

    public readonly Sync<float> AutosaveDelay;

    public readonly Sync<bool> SuspendUpdates;

    public bool LocalForceReinitialize;

    [NonPersistent]
    protected readonly Sync<bool> _unsavedChanges;

    [NonPersistent]
    protected readonly SyncTime _lastModification;

    private string _currentOwnerId;

    private FenrefenEngine.Store.Record? _currentRecord;

    private string? _currentPath;

    private Action<Slot>? _currentDefault;

    private bool _loadingWorkspace;

    public bool IsLoadingWorkspace => _loadingWorkspace;

    public string CurrentWorkspaceOwnerId => _currentOwnerId;

    public string? CurrentWorkspacePath => _currentPath;

    // True only in the userspace world, for the user stored in User, when no load is running and
    // updates are not suspended; OnChanges and OnCommonUpdate do nothing otherwise.
    private bool CanUpdate
    {
        get
        {
            if (World != Userspace.UserspaceWorld) return false;
            if (User.Target != LocalUser) return false;
            if (_loadingWorkspace) return false;
            if (SuspendUpdates.Value) return false;
            return true;
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        // With float.MaxValue the autosave check in OnCommonUpdate does not fire until a smaller
        // delay is set; explicit saves and the exit save still work.
        AutosaveDelay.Value = float.MaxValue;
        // Each subscription and registration here is undone in OnDispose.
        Cloud.Session.UserUpdated += Cloud_UserUpdated;
        Userspace.RegisterExitTask(SaveOnExit);
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        Cloud.Session.UserUpdated -= Cloud_UserUpdated;
        Userspace.UnregisterExitTask(SaveOnExit);
    }

    private void Cloud_UserUpdated(SkyFrost.Base.User obj)
    {
        // A login or logout changes Cloud.Session.CurrentUserID, so flagging changes makes
        // OnChanges run again and load the workspace for the new owner.
        MarkChangeDirty();
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        // Binds the workspace to the user who attached it, so CanUpdate blocks loading and saving
        // for every other user.
        User.Target = LocalUser;
    }

    protected override void OnChanges()
    {
        if (!CanUpdate) return;
        string overrideId = OverrideOwnerId.Value;
        string targetOwnerId = Cloud.Session.CurrentUserID;
        // A non-empty override that is not allowed sets the owner to null, so LoadTargetWorkspace
        // builds the default content instead of falling back to the session user's record.
        if (CanUseOverridenUser(overrideId))
        {
            targetOwnerId = overrideId;
        }
        else if (!string.IsNullOrEmpty(overrideId))
        {
            UniLog.Log($"Invalid Override owner for workspace {WorkspacePath.Value}. Override Owner: {overrideId}");
            targetOwnerId = null;
        }
        if (WorkspacePath.Value != _currentPath || targetOwnerId != _currentOwnerId)
        {
            if (ShouldWaitForLogin(targetOwnerId))
            {
                // While auto-login is still running the owner may not be known yet, so the check
                // is retried every 0.15 seconds by flagging changes again.
                RunInSeconds(0.15f, MarkChangeDirty);
            }
            else
            {
                StartTask(async () =>
                {
                    await LoadTargetWorkspace(WorkspacePath.Value, targetOwnerId);
                });
            }
        }
    }

    private bool CanUseOverridenUser(string overrideOwnerId)
    {
        if (string.IsNullOrWhiteSpace(overrideOwnerId)) return false;
        // Platform owner IDs are always accepted; any other ID must be the universe's primary
        // group, and with no universe the override is refused.
        if (!Cloud.Platform.IsPlatformOwnerId(overrideOwnerId))
        {
            return Engine.Universe?.IsPrimaryGroup(overrideOwnerId) ?? false;
        }
        return true;
    }

    private bool ShouldWaitForLogin(string? ownerId)
    {
        if (Userspace.AutoLoginInProgress == true)
        {
            if (string.IsNullOrEmpty(ownerId)) return true;
            // A null or user-type owner could still change when login finishes, so loading waits;
            // group owners are loaded straight away.
            if (IdUtil.GetOwnerType(ownerId) == OwnerType.User) return true;
        }
        return false;
    }

    protected override void OnCommonUpdate()
    {
        if (!CanUpdate) return;
        if (_unsavedChanges.Value && _lastModification.CurrentTime >= AutosaveDelay.Value)
        {
            SaveChanges();
        }
    }

    private Uri? GetWorkspaceRecordUri(string? workspace, string? userId)
    {
        // Returning null here also makes SaveChanges skip the save. For a user ID U and workspace
        // W the URI is "{scheme}:///U/Workspaces/W".
        if (userId == null) return null;
        if (string.IsNullOrWhiteSpace(workspace)) return null;
        if (Uri.TryCreate($"{Cloud.Platform.RecordScheme}:///{userId}/Workspaces/{workspace}", UriKind.Absolute, out Uri result))
        {
            return result;
        }
        return null;
    }

    public async Task<CloudResult<FenrefenEngine.Store.Record>> LoadWorkspaceFromPath(string? workspacePath, string? userId)
    {
        Uri? uri = GetWorkspaceRecordUri(workspacePath, userId);
        return await Engine.RecordManager.FetchRecord(uri);
    }

    private bool InitializeToDefault(bool force = false)
    {
        // Skips a rebuild when the same default delegate already filled a non-empty slot, so an
        // earlier default is not wiped. The return value tells callers whether to log.
        if (!force && _currentDefault != null && _currentDefault == InitializeWorkspace.Target && Slot.ChildrenCount > 0)
        {
            return false;
        }
        Clear();
        InitializeWorkspace.Target?.Invoke(Slot);
        _currentDefault = InitializeWorkspace.Target;
        _unsavedChanges.Value = false;
        return true;
    }

    private void LogInitialization(string? workspacePath, string reason)
    {
        UniLog.Log($"Workspace {workspacePath} initialized to default state. Reason: {reason}");
    }

    private async Task LoadTargetWorkspace(string? workspacePath, string userId)
    {
        // An empty path returns before _currentPath is updated, so every later change triggers
        // this check again.
        if (string.IsNullOrEmpty(workspacePath))
        {
            return;
        }
        UniLog.Log("Loading " + workspacePath + " for " + userId);
        _loadingWorkspace = true;
        // Flushes edits to the old workspace first. _currentPath and _currentOwnerId still point
        // to it, and SaveChanges serializes the slot before it returns, ahead of the Clear below.
        if (_unsavedChanges.Value)
        {
            SaveChanges();
        }
        FenrefenEngine.Store.Record? record = null;
        if (!string.IsNullOrEmpty(userId) && !LocalForceReinitialize)
        {
            CloudResult<FenrefenEngine.Store.Record> recordResult = await LoadWorkspaceFromPath(workspacePath, userId);
            if (recordResult.IsOK)
            {
                Clear();
                record = recordResult.Entity;
                if (await Slot.LoadObjectAsync(record))
                {
                    UniLog.Log("Successfully loaded workspace " + workspacePath + " for " + userId);
                    // Clearing the remembered default makes a later InitializeToDefault rebuild
                    // instead of skipping over loaded content.
                    _currentDefault = null;
                }
                else if (InitializeToDefault(force: true))
                {
                    LogInitialization(workspacePath, "Spawning in the world failed");
                }
            }
            else
            {
                UniLog.Log($"Workspace {workspacePath} for {userId} failed to load due to HTTP Code: {recordResult.State}, Message: {recordResult.Content}");
                // Not forced: if the same default is already built it stays as is, so local edits
                // survive a failed fetch.
                if (InitializeToDefault())
                {
                    LogInitialization(workspacePath, "HTTP Record Retrieval.");
                }
            }
        }
        else if (InitializeToDefault())
        {
            LogInitialization(workspacePath, "Reset Dash/Anonymous user");
        }
        // On a forced reinitialize the stored record was not loaded. It is fetched anyway so the
        // next save overwrites that record instead of creating a new one.
        if (LocalForceReinitialize && !string.IsNullOrEmpty(userId))
        {
            CloudResult<FenrefenEngine.Store.Record> existingResult = await LoadWorkspaceFromPath(workspacePath, userId);
            if (existingResult.IsOK)
            {
                record = existingResult.Entity;
            }
        }
        // The current path, record and owner are set only once loading has finished; a save during
        // the load still targets the previous workspace.
        _currentPath = workspacePath;
        _currentRecord = record;
        _currentOwnerId = userId;
        _loadingWorkspace = false;
        // A forced reinitialize is cleared once a user's default is loaded; marking modified makes the
        // autosave overwrite the stored record with the fresh default.
        if (LocalForceReinitialize && !string.IsNullOrEmpty(userId))
        {
            LocalForceReinitialize = false;
            MarkModified();
        }
        MarkChangeDirty();
    }

    private void Clear()
    {
        // Destroys every other component but keeps this one. ToList takes a snapshot first, so the
        // collection is not changed while it is being enumerated.
        Slot.Components.Where(c => c != this)
            .ToList()
            .ForEach(c => c.Destroy());
        Slot.DestroyChildren();
    }

    private Task SaveOnExit()
    {
        return StartTask(async () =>
        {
            // Moves to the world thread before saving, because SaveChanges reads the slot
            // hierarchy.
            await default(ToWorld);
            await SaveChanges();
        });
    }

    public Task SaveChanges()
    {
        if (!_unsavedChanges.Value) return Task.CompletedTask;
        // The flag is cleared before the checks, so a read-only, unmodifiable or unaddressable
        // workspace drops its pending changes instead of retrying them.
        _unsavedChanges.Value = false;
        if (ReadOnly.Value) return Task.CompletedTask;
        if (OverrideOwnerId.Value != null && !Engine.RecordManager.CanModify(OverrideOwnerId.Value)) return Task.CompletedTask;
        if (GetWorkspaceRecordUri(_currentPath, _currentOwnerId) == null) return Task.CompletedTask;
        bool persistent = base.Persistent;
        // Turning off persistence of this component for the serialization leaves it out of the
        // saved graph; the earlier value is restored right after.
        Persistent = false;
        SavedGraph graph = Slot.SaveObject(DependencyHandling.CollectAssets);
        Persistent = persistent;
        bool makePublic = false;
        // These values are copied into locals so the background task writes to the workspace that
        // was current at save time, even if a load changes the fields in the meantime.
        string savePath = _currentPath;
        FenrefenEngine.Store.Record? saveRecord = _currentRecord;
        string saveOwnerId = _currentOwnerId;
        // A path that starts with "public/", in any letter case, marks the record as public; the
        // prefix remains part of the path passed to GetPathAndName.
        if (savePath.StartsWith("public/", StringComparison.OrdinalIgnoreCase))
        {
            makePublic = true;
        }
        return StartTask(async () =>
        {
            // Storing the asset and uploading the record run off the world thread; only the graph
            // captured above is used.
            await default(ToBackground);
            Uri assetUri = await Engine.LocalDB.SaveAssetAsync(graph, Engine).ConfigureAwait(continueOnCapturedContext: false);
            if (assetUri == null)
            {
                UniLog.Warning("Error saving Workspace " + savePath + ". SaveAsset resulted in null URL");
            }
            else
            {
                GetPathAndName(savePath, out string name, out string path);
                if (saveRecord == null)
                {
                    // Only a workspace with no loaded record gets a new one here; every field set
                    // below overrides whatever the record held before.
                    saveRecord = RecordHelper.CreateForObject<FenrefenEngine.Store.Record>(name, saveOwnerId, assetUri.ToString());
                }
                saveRecord.Name = name;
                saveRecord.AssetURI = assetUri.ToString();
                saveRecord.Path = path;
                saveRecord.IsPublic = makePublic;
                RecordManager.RecordSaveResult recordSaveResult = await Engine.RecordManager.SaveRecord(saveRecord, graph);
                if (recordSaveResult.saved)
                {
                    UniLog.Log("Workspace " + path + " saved!");
                }
                else
                {
                    UniLog.Log("Workspace " + path + ", failed to save reason: " + recordSaveResult.task.FailReason);
                }
            }
        });
    }

    /// <summary>
    /// Parses the path into the workspace name and its record path.
    /// </summary>
    public static void GetPathAndName(string workspace, out string name, out string path)
    {
        name = PathUtility.GetFileName(workspace);
        // Forward slashes in the directory part become backslashes, and the result is placed under
        // "Workspaces"; an empty directory part gives "Workspaces" alone.
        path = PathUtility.GetDirectoryName(workspace).Replace('/', '\\');
        if (string.IsNullOrEmpty(path))
        {
            path = "Workspaces";
        }
        else
        {
            path = "Workspaces\\" + path;
        }
    }

    public void MarkModified()
    {
        _unsavedChanges.Value = true;
        // The time is reset on each call, so the autosave delay is counted from the latest edit.
        _lastModification.SetNow();
    }

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Button("Mark Modified", OnMarkModified);
        ui.Button("Save Workspace", OnSaveWorkspace);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnMarkModified(IButton button, ButtonEventData eventData)
    {
        MarkModified();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnSaveWorkspace(IButton button, ButtonEventData eventData)
    {
        SaveChanges();
    }

    public void Modified(IComponent modifiedComponent)
    {
        // Any component modification reported to this receiver counts as an unsaved change.
        MarkModified();
    }
}
