using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Holds a world's roles and default role picks, and queues and runs validation of the changes
/// users make to workers, applying cleanup and violation actions to those that fail.
/// </summary>
public class PermissionController : SyncObject
{
    public int RolesVersion { get; private set; }
    public readonly SyncList<PermissionSet> Roles;
    public readonly ReadOnlyRef<PermissionSet> DefaultAnonymousRole;
    public readonly ReadOnlyRef<PermissionSet> DefaultVisitorRole;

    [OldName("DefaultFriendRole")]
    public readonly ReadOnlyRef<PermissionSet> DefaultContactRole;
    public readonly ReadOnlyRef<PermissionSet> DefaultHostRole;
    public readonly ReadOnlyRef<PermissionSet> DefaultOwnerRole;
    public readonly SyncRefDictionary<string, PermissionSet> DefaultUserPermissions;

    /// <summary>
    /// Roles are ordered from most to least powerful, so index 0 is the highest and the last entry
    /// the lowest; this throws if the list is empty.
    /// </summary>
    public PermissionSet HighestRole => Roles[0];
    public PermissionSet LowestRole => Roles[^1];

    private HashSet<string> silencedUsers = new HashSet<string>();

    public string DefaultRoleCloudVariable { get; set; }

    public override int Version => 2;

    public bool PermissionHandlingInitialized { get; private set; }
    private bool _runningValidations;
    private bool _runningCleanups;
    private List<ValidationTask> _validations = new List<ValidationTask>();
    private ConcurrentQueue<Action> _postValidationActions = new ConcurrentQueue<Action>();

    protected override void OnAwake()
    {
        base.OnAwake();

        // RolesVersion counts every change to the role list, so callers can tell a cached role
        // lookup has gone stale.
        Roles.Changed += (_) => { RolesVersion++; };

        Roles.MarkNonDrivable();
        Roles.MarkHostOnly();

        // Prevent any non-direct access to prevent accidental driving / modification
        this.ForeachSyncMember<SyncElement>(e => { e.MarkNonDrivable(); });
        this.ForeachSyncMember<ConflictingSyncElement>(e => { e.MarkDirectAccessOnly(); });
    }

    /// <summary>
    /// Must run exactly once per controller; a second call throws rather than subscribing the
    /// change handler twice.
    /// </summary>
    internal void InitializePermissionHandling()
    {
        if (PermissionHandlingInitialized)
        {
            throw new InvalidOperationException("Permission Handling is already initialized");
        }

        World.UpdateManager.UpdatableChanged += UpdateManager_UpdatableChanged;
        PermissionHandlingInitialized = true;
    }

    /// <summary>
    /// Called for every worker change; it hands the change to the updating user's role, which may
    /// queue a ValidationTask for RunValidations.
    /// </summary>
    private    void UpdateManager_UpdatableChanged(IUpdatable obj)
    {
        if (_runningCleanups)
        {
            // Some cleanups will release the parent ref. We must ignore those.
            return;
        }

        // Assumes every updatable reported here is a Worker; any other type throws an invalid
        // cast.
        Worker worker = (Worker)obj;

        if (_runningValidations)
        {
            if (World.IsDisposed)
            {
                return;
            }

            UniLog.Log("Updatable Changed while running validations: " + worker + ", ScheduledForValidation: " + worker.IsScheduledForValidation + ", CurrentlyUpdatingUser: " + World.UpdateManager.CurrentlyUpdatingUser, true);
        }

        // If it has been scheduled for validation, it's already queued
        if (worker.IsScheduledForValidation) return;

        var user = World.UpdateManager.CurrentlyUpdatingUser;
        var role = user.Role;

        // Only the authority validates everyone's changes; other peers validate only their own
        // local user's changes.
        if (World.IsAuthority || user == LocalUser)
        {
            role?.WorkerChanged(worker, user, _validations);
        }
    }

    /// <summary>
    /// Before a user joins, a valid cloud variable path lets the joining user's own stored value
    /// override their role; a missing or null value leaves the connection unchanged.
    /// </summary>
    internal async ValueTask ProcessJoinRequest(SessionConnection connection)
    {
        if (CloudVariableHelper.IsValidPath(DefaultRoleCloudVariable))
        {
            var ret = await Engine.Cloud.Variables.Read<string>(connection.UserID, DefaultRoleCloudVariable).ConfigureAwait(false);

            if (ret?.Entity != null)
            {
                connection.RoleOverride = ret.Entity;

                UniLog.Log($"Cloud Variable Role {DefaultRoleCloudVariable} for {connection.UserID} is {ret.Entity}");
            }
        }
    }

    /// <summary>
    /// Wether a user is silenced or not,
    /// silenced users do not produce any visual or audio output,
    /// nor do they retain any persistent state (such as spawned objects).
    /// </summary>
    /// <param name="user"></param>
    /// <returns>true if silenced</returns>
    public bool IsSilenced(User user)
    {
        // Skips reading the user's ids while nobody is silenced.
        if (silencedUsers.Count == 0)
        {
            return false;
        }

        var uniqueIds = user.UniqueIds;

        foreach (var id in uniqueIds)
        {
            if (silencedUsers.Contains(id))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Add a user to the silenced users,
    /// silenced users do not produce any visual or audio output,
    /// nor do they retain any persistent state (such as spawned objects).
    /// </summary>
    /// <param name="user">the user to silence</param>
    public void AddSilenced(User user)
    {
        // All of a user's unique ids are recorded, so the user stays silenced if they return under
        // any one of them.
        var uniqueIds = user.UniqueIds;

        foreach (var id in uniqueIds)
        {
            silencedUsers.Add(id);
        }
    }

    /// <summary>
    /// Remove a user from the silenced users
    /// </summary>
    /// <param name="user">the user to un-silence</param>
    public void RemoveSilenced(User user)
    {
        var uniqueIds = user.UniqueIds;

        foreach (var id in uniqueIds)
        {
            silencedUsers.Remove(id);
        }
    }

    /// <summary>
    /// Queued actions run at the end of the next RunAfterValidations pass, after cleanups and
    /// violation actions have finished.
    /// </summary>
    public void RunAfterValidations(Action action)
    {
        _postValidationActions.Enqueue(action);
    }

    /// <summary>
    /// Finds a role with the given name
    /// </summary>
    /// <param name="name">the name of the role</param>
    /// <returns>the role with the provided name, or null</returns>
    public PermissionSet FindRoleByName(string name)
    {
        // Matching ignores case, and the first role in list order wins if two names differ only by
        // case.
        return Roles.FirstOrDefault(p => p.RoleName.Value.Equals(name, StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// Picks a joining user's role: host first, then same account as the host, then user-specific,
    /// contact, spectator or visitor, with anonymous users getting the anonymous role.
    /// </summary>
    public PermissionSet GetDefaultRole(User user)
    {
        if (user.IsHost)
        {
            // A host of an unsaved world, or one who can save it, counts as its owner.
            if (World.CorrespondingRecord == null || Userspace.CanSave(World))
            {
                return DefaultOwnerRole;
            }
            else
            {
                var role = (PermissionSet)DefaultHostRole;
                // Allow assigning more powerful roles to the host users
                if (user.UserID != null && DefaultUserPermissions.TryGetTarget(user.UserID, out var ownerSpecific))
                {
                    // Roles compare by power, so a user-specific entry only ever raises the host
                    // above the default host role, never lowers it.
                    if (role < ownerSpecific)
                    {
                        role = ownerSpecific;
                    }
                }

                // Forced admin for owned worlds or sessions hosted by the session owner
                if (World.CorrespondingRecord?.OwnerId != null && Engine.Cloud.Contacts.IsContact(World.CorrespondingRecord.OwnerId, false) && role < DefaultContactRole.Target)
                {
                    role = DefaultContactRole;
                }

                UniLog.Log("Default Host Role: " + role?.RoleName.Value);
                return role;
            }
        }
        else if (!string.IsNullOrWhiteSpace(user.UserID) && user.UserID == World.HostUser.UserID)
        {
            return World.HostUser.Role;
        }

        if (user.UserID != null)
        {
            // Apply user-specific role if available
            if (DefaultUserPermissions.TryGetTarget(user.UserID, out var specificRole))
            {
                // Roles other than the host's own are capped by FilterRole, so no joining user
                // outranks the host.
                return FilterRole(specificRole);
            }

            if (Engine.Cloud.Contacts.IsContact(user.UserID, false))
            {
                return FilterRole(DefaultContactRole);
            }

            if (user.DefaultSpectator)
            {
                // Force spectator
                return Roles[^1]; // Last role
            }
            else
            {
                return FilterRole(DefaultVisitorRole);
            }
        }
        else
        {
            return DefaultAnonymousRole;
        }
    }

    /// <summary>
    /// Returns the host's role when the target role is more powerful than it; otherwise the target
    /// role itself.
    /// </summary>
    public PermissionSet FilterRole(PermissionSet targetRole)
    {
        if (World.HostUser.Role < targetRole)
        {
            return World.HostUser.Role;
        }

        return targetRole;
    }


    public void AssignDefaultRole(User user, PermissionSet role)
    {
        // Removing first makes this an overwrite, since Add on an existing key would otherwise
        // conflict.
        DefaultUserPermissions.Remove(user.UserID);
        DefaultUserPermissions.Add(user.UserID, role);
    }

    /// <summary>
    /// New roles are appended, so each added role ranks below all existing ones.
    /// </summary>
    public PermissionSet AddRole(string name, string? description = null)
    {
        var role = Roles.Add();
        role.RoleName.Value = name;
        role.RoleDescription.Value = description;
        return role;
    }

    public bool CheckAll<P>(Predicate<P> check, bool includeInstance = false, User? user = null, bool noValidatorState = true) where P : class, IWorkerPermissions
    {
        // A disposed controller or a missing user denies, while a user with no role yet gets
        // noValidatorState.
        if (IsDisposed) return false;
        user = user ?? LocalUser;
        // Worlds can't have drives, so this is truly a local check only
        if (user == null) return false;

        var userRole = user.Role;
        if (userRole == null) return noValidatorState;

        return userRole.CheckAll(check, includeInstance, noValidatorState);
    }

    public bool Check<P>(Type workerType, Predicate<P> check, User? user = null) where P : class, IWorkerPermissions
    {
        if (IsDisposed) return false;
        user = user ?? LocalUser;
        // Worlds can't have drives, so this is truly a local check only
        if (user == null) return false;

        var userRole = user.Role;

        // A user without a role is not restricted by these checks.
        if (userRole == null) return true;

        return userRole.Check<P>(null, workerType, check);
    }

    public bool Check<P>(IWorker instance, Predicate<P> check, User? user = null) where P : class, IWorkerPermissions
    {
        if (IsDisposed) return false;
        user = user ?? LocalUser;
        // Worlds can't have drives, so this is truly a local check only
        if (user == null) return false;

        var userRole = user.Role;

        if (userRole == null) return true;

        return userRole.Check<P>(instance, null, check);
    }

    public void GetValidators<P>(IWorker instance, List<P> validators, User? user = null) where P : class, IWorkerPermissions
    {
        if (IsDisposed) return;
        user = user ?? LocalUser;
        // Worlds can't have drives, so this is truly a local check only
        if (user == null) return;

        var userRole = user.Role;

        if (userRole == null) return;

        userRole.GetValidators<P>(instance, null, validators);
    }

    public void GetValidators<P>(Type workerType, List<P> validators, User? user = null) where P : class, IWorkerPermissions
    {
        if (IsDisposed) return;
        user = user ?? LocalUser;
        // Worlds can't have drives, so this is truly a local check only
        if (user == null) return;

        var userRole = user.Role;

        if (userRole == null) return;

        userRole.GetValidators<P>(null, workerType, validators);
    }

    /// <summary>
    /// Runs all queued validations: failed changes are cleaned up, the harshest violation action
    /// per user is applied, then written workers are rescheduled and deferred actions run.
    /// </summary>
    internal void RunValidations()
    {
        _runningValidations = true;

        var removals = Pool.BorrowList<ValidationTask>();
        var updatables = Pool.BorrowHashSet<IUpdatable>();

        foreach (var validation in _validations)
        {
            // Removed workers and tasks without a validator are skipped, but they are still
            // unscheduled in the loop further down.
            if (validation.validator == null || validation.worker.IsRemoved)
            {
                continue;
            }

            var result = validation.validator.Validate(validation.user, validation.worker);

            if (!result)
            {
                UniLog.Warning($"Failed Validation {validation.validator} for {validation.worker} for User: {validation.user}");
                removals.Add(validation);
            }

            // A validator is allowed to make write changes while validating, so we must check that here
            if (((IUpdatable)validation.worker).IsChangeDirty)
            {
                updatables.Add((IUpdatable)validation.worker);
            }
        }


        var violationActions = Pool.BorrowDictionary<User, PermissionViolationAction>();

        // Set for the whole cleanup loop so the parent-reference releases that cleanups cause are
        // not queued as new changes.
        _runningCleanups = true;

        ///// Cleanup
        /// A cleanup is allowed to release (and thus remove) the parent reference
        foreach (var fail in removals)
        {
            fail.validator.Cleanup(fail.user, fail.worker);

            // Keeps only the most severe action per user; with two failures, one KickUser and one
            // BanUser, the user ends up with BanUser.
            if (fail.action > PermissionViolationAction.CleanupOnly)
            {
                if (!violationActions.TryGetValue(fail.user, out var currentAction))
                {
                    currentAction = PermissionViolationAction.CleanupOnly;
                }
                else
                {
                    violationActions.Remove(fail.user);
                }

                if (fail.action > currentAction)
                {
                    violationActions.Add(fail.user, fail.action);
                }
                else
                {
                    violationActions.Add(fail.user, currentAction);
                }
            }
        }

        Pool.Return(ref removals);
        _runningCleanups = false;

        // Clears the scheduled flag on every queued worker, so later changes to them queue new
        // validations.
        foreach (var validation in _validations)
        {
            validation.worker.IsScheduledForValidation = false;
            validation.validator?.ValidationFinished();
        }

        _validations.Clear();
        // Cleared before kicks and bans run, so the changes those actions cause are treated as
        // normal changes.
        _runningValidations = false;

        foreach (var action in violationActions)
        {
            switch (action.Value)
            {
                case PermissionViolationAction.KickUser:
                    if (World.IsAuthority)
                    {
                        action.Key.Kick(User.KickRequestState.KickAndRevokeInvite);
                    }
                    break;
                case PermissionViolationAction.TempBanUser:
                    if (World.IsAuthority)
                    {
                        var user = action.Key;
                        // Bans both the account and the machine; a user without an account id has
                        // the machine id banned twice, which is harmless.
                        BanManager.TempBanUser(user.UserID ?? user.MachineID);
                        BanManager.TempBanUser(user.MachineID);
                        action.Key.Kick(User.KickRequestState.KickAndRevokeInvite);
                    }
                    break;
                case PermissionViolationAction.BanUser:
                    if (World.IsAuthority)
                    {
                        action.Key.Ban();
                    }
                    break;
            }
        }

        Pool.Return(ref violationActions);

        // Run on the updatables that had somethings written during the validation
        // This allows the world to deal with changing the values if it needs to
        foreach (var updatable in updatables)
        {
            UpdateManager_UpdatableChanged(updatable);
        }

        Pool.Return(ref updatables);

        // Drained to empty; actions enqueued by a running action also run within this same pass.
        while (_postValidationActions.TryDequeue(out var action))
        {
            action();
        }
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        var version = control.GetTypeVersion(GetType());

        // Data saved at version 0 had no anonymous role, so it takes the lowest role once loading
        // finishes.
        if (version == 0)
        {
            control.OnLoaded(this, () =>
            {
                DefaultAnonymousRole.ForceWrite(Roles[^1]);
            }, 0);
        }

        if (version < 2)
        {
            control.OnLoaded(this, () =>
            {
                // Older data with more than five roles is replaced entirely by the current common
                // roles.
                if (Roles.Count > 5) // More than the old common roles
                {
                    Roles.Clear();
                    PermissionHelper.SetupCommonRoles(World);
                }
            }, 0);
        }
    }
}
