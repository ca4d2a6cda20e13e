/*
 * Describes how a world should be opened or joined, and builds that description from startup
 * configuration. WorldStartSettings holds candidate URIs plus other sources (a link, an init
 * function, a session id or a record), and CanStart accepts it if any of these is present. The
 * extension methods build settings from a load URL or a named preset, or from session-join
 * parameters by URL or by polling the session list. They also apply startup parameters to a
 * created world: plain properties first, then roles and invites in a coroutine, then parent
 * sessions, then an optional save under a new owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;
using FenrefenEngine.Store;

namespace FenrefenEngine;

public class WorldStartSettings
{
    /// <summary>
    /// Candidate addresses for the world. The list is empty by default, so HasValidUri is false
    /// until one is set.
    /// </summary>
    public IEnumerable<Uri> URIs = [];
    public WorldAction InitWorld;
    public IWorldLink Link;
    public Record Record;
    public string SessionID;
    public string HostUserId;
    public bool GetExisting;
    public bool CreateLoadIndicator = true;
    public bool AutoFocus = true;
    public WorldLoadProgress LoadingIndicator;
    public Userspace.WorldRelation Relation = Userspace.WorldRelation.Nest;
    public SessionAccessLevel? DefaultAccessLevel;
    public string UniverseID;
    public bool? MobileFriendly;
    public bool? HideFromListing;
    public bool UnsafeMode;
    /// <summary>
    /// Both stay null unless GenerateStartSettings copies them from startup parameters.
    /// </summary>
    public Dictionary<string, ushort> ForcePorts = null;
    public string ForceSessionId = null;
    public LocaleString FetchedWorldName;


    /// <summary>
    /// Sets the single link to be used to open the world. 
    /// Clears the list of available links.
    /// </summary>
    /// <remarks> 
    /// Number of links must be at least 1. 
    /// </remarks>
    /// <param name="uri">The target doorway link.</param>
    public void SetUri(Uri uri)
    {
        // Replaces any earlier candidates rather than appending to them.
        URIs = new List<Uri> {uri};
    }
    
    public void ClearUris()
    {
        URIs = [];
    }


    public WorldStartSettings()
    {
    }
    
    public WorldStartSettings(Uri uri, string hostUserId = null)
    {
        SetUri(uri);
        HostUserId = hostUserId;
    }

    /// <summary>
    /// Uses the record's URL for the given platform as the only candidate and keeps the record name
    /// as the fetched world name.
    /// </summary>
    public WorldStartSettings(Record record, IPlatformProfile platform)
    {
        SetUri(record.GetUrl(platform));
        
        Record = record;
        FetchedWorldName = record.Name;
    }

    /// <summary>
    /// True when at least one candidate is a record URI, a session URI, or uses a scheme the
    /// network manager supports. An empty list gives false.
    /// </summary>
    public bool HasValidUri(IPlatformProfile platform, INetworkManagerManager manager)
    {
        return URIs.Any(uri => platform.IsValidRecordUri(uri) ||
                               platform.IsValidSessionUri(uri) ||
                               manager.IsSupportedSessionScheme(uri.Scheme));
    }

    /// <summary>
    /// Whether or not this settings class has any usable methods to start a world
    /// </summary>
    /// <param name="platform">Platform profile</param>
    /// <param name="manager">Network manager</param>
    public bool CanStart(IPlatformProfile platform, INetworkManagerManager manager)
    {
        // Sources are checked in order and any one is enough. For example, settings holding only a
        // SessionID and no URIs still return true.
        if (HasValidUri(platform, manager))
            return true;
        if (Link != null)
            return true;
        if (InitWorld != null)
            return true;
        if (SessionID != null || Record != null)
            return true;

        return false;
    }

    public override string ToString()
    {
        return $"World Start Settings. URIs: {string.Join(", ", URIs)}, " +
               $"InitFunc: {InitWorld}, SessionID: {SessionID}, GetExisting: {GetExisting}";
    }
}

public static class WorldStartSettingsExtensions
{
    /// <summary>
    /// A load URL wins over a preset name when both are set. The URL must parse as absolute and be
    /// a valid record URI, otherwise this throws instead of falling back to the preset.
    /// </summary>
    public static async Task<WorldStartSettings> GenerateStartSettings(this WorldStartupParameters worldStartup,
        IPlatformProfile profile)
    {
        WorldStartSettings settings = new WorldStartSettings();

        if (worldStartup.LoadWorldURL != null)
        {
            if (Uri.TryCreate(worldStartup.LoadWorldURL, UriKind.Absolute, out var worldURL))
            {
                if (profile.IsValidRecordUri(worldURL))
                {
                    settings.URIs = [worldURL];
                }
                else
                {
                    throw new Exception(
                        $"Incompatible World Load URL: {worldStartup.LoadWorldURL}. Only {profile.RecordScheme}:/// urls are supported.");
                }
            }
            else
                throw new Exception("Invalid World Load URL: " + worldStartup.LoadWorldURL);
        }
        else if (worldStartup.LoadWorldPresetName != null)
        {
            // Preset names match ignoring case, presets with a null name never match, and the
            // first match in list order is used.
            var preset = WorldPresets.Presets.FirstOrDefault(p =>
                p.Name?.Equals(worldStartup.LoadWorldPresetName, StringComparison.InvariantCultureIgnoreCase) ??
                false);
            if (preset == null)
            {
                throw new Exception($"World preset: {worldStartup.LoadWorldPresetName} not found!");
            }
            else
            {
                settings.InitWorld = preset.Method;
            }
        }
        else
        {
            throw new Exception("No world start information!");
        }

        settings.ForcePorts = worldStartup.ForcePorts;
        settings.ForceSessionId = worldStartup.CustomSessionId;
        settings.DefaultAccessLevel = worldStartup.AccessLevel;
        settings.HideFromListing = worldStartup.HideFromPublicListing;
        // GetExisting is set false here, while both session-join paths below set it true.
        settings.GetExisting = false;

        return settings;
    }

    /// <summary>
    /// Copies startup parameters onto a started world. Access level, max users, mobile-friendly and
    /// description are overwritten unconditionally, while name, tags and listing change only when
    /// supplied.
    /// </summary>
    public static async Task SetWorldParameters(this WorldStartupParameters info, World world,
        Func<Task> configSaveCallback = null)
    {
        if (info.SessionName != null)
            world.Name = info.SessionName;
        if (info.Tags != null)
            world.Tags = info.Tags;
        world.AccessLevel = info.AccessLevel;
        if (info.HideFromPublicListing != null)
            world.HideFromListing = info.HideFromPublicListing.Value;

        // Only ever switches the custom join verifier on; a false value leaves the world's current
        // setting.
        if (info.UseCustomJoinVerifier)
            world.UseCustomJoinVerifier = true;

        world.MaxUsers = info.MaxUsers;
        world.MobileFriendly = info.MobileFriendly;
        world.Description = info.Description;

        if (info.RoleCloudVariable != null)
        {
            // Each cloud variable path is validated first. An invalid path is logged and the world
            // keeps its current value.
            if (CloudVariableHelper.IsValidPath(info.RoleCloudVariable))
            {
                world.Permissions.DefaultRoleCloudVariable = info.RoleCloudVariable;
            }
            else
            {
                UniLog.Log("Invalid RoleCloudVariable: " + info.RoleCloudVariable);
            }
        }
        
        if (info.AllowUserCloudVariable != null)
        {
            if (CloudVariableHelper.IsValidPath(info.AllowUserCloudVariable))
            {
                world.AllowUserCloudVariable = info.AllowUserCloudVariable;
            }
            else
            {
                UniLog.Log("Invalid AllowUserCloudVariable: " + info.AllowUserCloudVariable);
            }
        }

        if (info.DenyUserCloudVariable != null)
        {
            if (CloudVariableHelper.IsValidPath(info.DenyUserCloudVariable))
            {
                world.DenyUserCloudVariable = info.DenyUserCloudVariable;
            }
            else
            {
                UniLog.Log("Invalid DenyUserCloudVariable: " + info.DenyUserCloudVariable);
            }
        }

        if (info.RequiredUserJoinCloudVariable != null)
        {
            if (CloudVariableHelper.IsValidPath(info.RequiredUserJoinCloudVariable))
            {
                world.RequiredUserJoinCloudVariable = info.RequiredUserJoinCloudVariable;
            }
            else
            {
                UniLog.Log("Invalid RequiredUserJoinCloudVariable: " + info.RequiredUserJoinCloudVariable);
            }
        }
        
        if (info.RequiredUserJoinCloudVariableDenyMessage != null)
        {
            world.RequiredUserJoinCloudVariableDenyMessage = info.RequiredUserJoinCloudVariableDenyMessage;
        }

        // Applied only for a non-null id that reports itself valid; the world stores the id's
        // string form.
        if (info.OverrideCorrespondingWorldId?.IsValid ?? false)
        {
            world.CorrespondingWorldId = info.OverrideCorrespondingWorldId.ToString();
        }

        // Zero or negative minutes leave the away-kick settings as they are, so this never turns
        // away-kick off.
        if (info.AwayKickMinutes > 0)
        {
            world.AwayKickEnabled = true;
            world.AwayKickMinutes = (float)info.AwayKickMinutes;
        }

        // Roles, invites and invite handlers run inside a world coroutine, and it is awaited
        // before the parent-session and save steps below.
        await world.Coroutines.StartTask(async () =>
        {
            try
            {
                // Waits for the next world update before touching permissions or making cloud
                // calls.
                await default(NextUpdate);

                if (info.EnableResoniteLink && world.IsAllowedToRunResoniteLink())
                {
                    world.StartResoniteLink(info.ForceResoniteLinkPort);
                }

                // Unless original roles are kept, all default user roles are cleared before the
                // configured ones are added, so only configured users end up with defaults.
                if (!info.KeepOriginalRoles)
                    world.Permissions.DefaultUserPermissions.Clear();

                if (info.DefaultUserRoles != null)
                {
                    foreach (var userRole in info.DefaultUserRoles)
                    {
                        // Keys are user names resolved through the cloud. Unknown users or role
                        // names are logged and skipped without stopping the loop.
                        var user = await world.Engine.Cloud.Users.GetUserByName(userRole.Key);
                        if (user.IsError)
                        {
                            UniLog.Log($"User {userRole.Key} not found: {user.State}");
                            continue;
                        }

                        var role = world.Permissions.FindRoleByName(userRole.Value);
                        if (role == null)
                        {
                            UniLog.Log($"Role {userRole.Value} not available for world: {world.RawName}");
                            continue;
                        }

                        // FilterRole may return a lower role than the one requested; the warning
                        // is logged and the filtered role is still applied.
                        var filtered = world.Permissions.FilterRole(role);
                        if (filtered != role)
                        {
                            UniLog.Warning(
                                $"Cannot use default role {role.RoleName.Value} for {userRole.Key}, because it's higher than the host role {filtered.RoleName.Value} in world {world.RawName}");
                        }

                        role = filtered;

                        // Remove comes before Add so that a user who already has a default role
                        // gets it replaced rather than added twice.
                        world.Permissions.DefaultUserPermissions.Remove(user.Entity.Id);
                        world.Permissions.DefaultUserPermissions.Add(user.Entity.Id, role);
                    }
                }


                if (info.AutoInviteUsernames != null && info.AutoInviteUsernames.Count > 0)
                {
                    // Without a logged-in user no invites are sent, but the invite handler block
                    // below is still reached.
                    if (world.Engine.Cloud.CurrentUser == null)
                    {
                        UniLog.Warning("Not logged in, cannot send auto-invites!");
                    }
                    else
                    {
                        foreach (var username in info.AutoInviteUsernames)
                        {
                            // Contacts are matched by username ignoring case; a name not in the
                            // contacts list is skipped.
                            var contact = world.Engine.Cloud.Contacts.FindContact(c =>
                                c.ContactUsername.Equals(username, StringComparison.InvariantCultureIgnoreCase));
                            if (contact == null)
                            {
                                UniLog.Warning($"{username} is not in the contacts list, cannot auto-invite");
                                continue;
                            }

                            var messages = world.Engine.Cloud.Messages.GetUserMessages(contact.ContactUserId);
                            // An optional plain text message is sent before the invite itself.
                            if (!string.IsNullOrWhiteSpace(info.AutoInviteMessage))
                                await messages.SendTextMessage(info.AutoInviteMessage);
                            var invite = await messages.CreateInviteMessage(world);
                            await messages.SendMessage(invite);
                            UniLog.Log($"{username} invited.");
                        }
                    }
                }

                if (info.InviteRequestHandlerUsernames != null && info.InviteRequestHandlerUsernames.Count > 0)
                {
                    if (world.Engine.Cloud.CurrentUser == null)
                    {
                        UniLog.Warning("Not logged in, cannot forward invite requests!");
                        // Returns from the coroutine body. Nothing follows it there, so only the
                        // handler setup is skipped.
                        return;
                    }

                    foreach (var username in info.InviteRequestHandlerUsernames)
                    {
                        var contact = world.Engine.Cloud.Contacts.FindContact(c =>
                            c.ContactUsername.Equals(username, StringComparison.InvariantCultureIgnoreCase));
                        if (contact == null)
                        {
                            UniLog.Warning(
                                $"{username} is not in the contacts list, cannot setup as invite request handler");
                            continue;
                        }

                        world.AddInviteRequestHandler(contact.ContactUserId);
                        UniLog.Log($"{username} ({contact.ContactUserId}) added as invite handler.");
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the remaining role, invite and handler steps for this world
                // and is logged rather than rethrown.
                UniLog.Error("Exception in world startup:\n" + e, true);
            }
        });

        if (info.ParentSessionIds != null)
        {
            // Walks backwards so that RemoveAt on an invalid id does not shift entries still to be
            // visited.
            for (int i = info.ParentSessionIds.Count - 1; i >= 0; i--)
            {
                var parentSessionId = info.ParentSessionIds[i];

                // An id starting with U- is prefixed with S-, so U-abc becomes S-U-abc before
                // validation.
                if (parentSessionId.StartsWith("U-"))
                    parentSessionId = "S-" + parentSessionId;

                if (!SessionInfo.IsValidSessionId(parentSessionId))
                {
                    UniLog.Warning($"Parent session ID {parentSessionId} is invalid. Excluding.");
                    info.ParentSessionIds.RemoveAt(i);
                    continue;
                }

                UniLog.Log($"Parent session ID: {parentSessionId}");
                info.ParentSessionIds[i] = parentSessionId;
            }

            // The world gets the same list object that was edited in place, so the parameters now
            // hold the cleaned ids too.
            world.ParentSessionIds = info.ParentSessionIds;
        }

        if (world.Engine.InputInterface.HeadOutputDevice == Renderite.Shared.HeadOutputDevice.Headless)
        {
            // Applies only to headless output: AutoSleep true clears the forced full update cycle
            // and false sets it.
            world.ForceFullUpdateCycle = !info.AutoSleep;
        }

        world.SaveOnExit = info.SaveOnExit;

        if (info.SaveAsOwner != null)
        {
            string owner = null;
            // Machine saves use M- plus the local machine id. User saves need a logged-in user;
            // otherwise owner stays null and no save happens.
            switch (info.SaveAsOwner)
            {
                case SaveAsOwner.Machine:
                    owner = "M-" + world.Engine.LocalDB.MachineID;
                    break;
                case SaveAsOwner.User:
                    if (world.Engine.Cloud.CurrentUser == null)
                    {
                        UniLog.Warning("World is set to be saved as under cloud user, but no user is logged in!");
                    }
                    else
                    {
                        owner = world.Engine.Cloud.CurrentUserID;
                    }

                    break;
            }

            if (owner != null)
            {
                // The world's record is reused with the new owner and a fresh record id, or
                // created when missing. The previous id, which is null for a new record, is passed
                // to RecordOwnerTransferer together with the new owner.
                Record record = world.CorrespondingRecord;
                string prevRecordId = record?.RecordId;
                if (record == null)
                {
                    record = world.CreateNewRecord(owner);
                    world.CorrespondingRecord = record;
                }
                else
                {
                    record.OwnerId = owner;
                    record.RecordId = RecordHelper.GenerateRecordID();
                }

                var dataTransferDependenciesChecker = new RecordOwnerTransferer(world.Engine, record.OwnerId, prevRecordId);

                UniLog.Log($"Saving world as under {info.SaveAsOwner}...");
                Record saved = await Userspace.SaveWorld(world, record, dataTransferDependenciesChecker);
                UniLog.Log("Saved successfully, updating config file with URL...");
                // SaveAsOwner is cleared and LoadWorldURL now points at the saved record. Once the
                // callback persists the config, a later GenerateStartSettings on these parameters
                // loads the saved world instead of saving it again.
                info.SaveAsOwner = null;
                info.LoadWorldURL = saved.GetUrl(world.Engine.Cloud.Platform).ToString();
                if (configSaveCallback != null)
                    await configSaveCallback();
            }
        }
    }
    
    /// <summary>
    /// Builds join settings from session-join parameters, or returns null when no session matches.
    /// </summary>
    public static async Task<WorldStartSettings> GenerateStartSettings(this SessionJoinParameters sessionJoin, 
        Engine engine, int maxLookupAttempts = 5)
    {
        // A given URL is used as it is, without any session lookup.
        if (sessionJoin.URL != null)
            return new WorldStartSettings(sessionJoin.URL)
            {
                AutoFocus = sessionJoin.AutoFocus,
                GetExisting = true
            };

        if (string.IsNullOrWhiteSpace(sessionJoin.SessionID))
            throw new ArgumentException("When URL isn't specified, SessionID is required. * can be used as " +
                                        "wildcard for any");
         
        List<SessionInfo> sessions = new List<SessionInfo>();
        string normalizedSessionId = sessionJoin.SessionID.ToLowerInvariant();
        int attempt = 0;
        // Polls the session list up to maxLookupAttempts times, waiting five seconds after each
        // miss. The default of 5 means about 25 seconds of waiting before null, and zero or less
        // returns null at once.
        while (attempt < maxLookupAttempts)
        {
            engine.Cloud.Sessions.GetSessions(sessions);
            foreach (SessionInfo session in sessions)
            {
                if (!session.IsCompatible())
                    continue;
                // The wildcard * accepts any id; otherwise the lowercased request is compared with
                // each session's normalized id.
                if (sessionJoin.SessionID != "*" && session.NormalizedSessionId != normalizedSessionId)
                    continue;
                if (sessionJoin.LanOnly && !session.IsOnLAN)
                    continue;
                if (sessionJoin.HeadlessOnly && !session.HeadlessHost)
                    continue;
                if (!string.IsNullOrWhiteSpace(sessionJoin.OnlyUniverseID) &&
                    session.UniverseId != sessionJoin.OnlyUniverseID)
                    continue;
                
                // The first session in list order that passes every filter is joined, with all of
                // its URLs as candidates.
                return new WorldStartSettings()
                {
                    URIs = session.GetSessionURLs(),
                    AutoFocus = sessionJoin.AutoFocus,
                    GetExisting = true
                };
            }
            
            // Emptied before the next GetSessions call fills it again.
            sessions.Clear();
            await Task.Delay(TimeSpan.FromSeconds(5));
            attempt++;
        }
        return null;
    }
}
