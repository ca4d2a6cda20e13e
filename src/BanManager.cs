using System;
using System.Collections.Generic;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Keeps track of all user blocking/banning
/// </summary>
public static class BanManager
{
    /// <summary>
    /// The currently active user restriction settings.
    /// </summary>
    public static UserRestrictionsSettings CurrentRestrictions { get; private set; }

    /// <summary>
    /// Temp bans are kept in memory only. Each set is locked on itself for every access.
    /// </summary>
    private static HashSet<string> _tempBannedUsers = new();
    private static HashSet<string> _tempBannedConnections = new();

    /// <summary>
    /// Called when anything about blocking changes
    /// </summary>
    public static event Action OnAllBlockingChanged;

    /// <summary>
    /// Called when an individual blocking entry is modified
    /// </summary>
    public static event Action<UserRestrictionsSettings.Entry> OnBlockingChanged;

    /// <summary>
    /// CurrentRestrictions follows setting changes from here. Until a settings instance is
    /// delivered it stays null, and every IsBanned/IsBlocked check returns false.
    /// </summary>
    static BanManager()
    {
        Settings.RegisterComponentChanges<UserRestrictionsSettings>(OnSettingChanged);
    }

    static void OnSettingChanged(UserRestrictionsSettings settings)
    {
        CurrentRestrictions = settings;
    }

    /// <summary>
    /// Persistent changes go through the active setting. CurrentRestrictions is refreshed by the
    /// change callback, not here.
    /// </summary>
    static void UpdateRestriction(Action<UserRestrictionsSettings> update)
    {
        Settings.UpdateActiveSetting(update);
    }

    /// <summary>
    /// Temporarily bans (without saving to persistent storage) a connection. 
    /// </summary>
    /// <param name="connection">The bad connection.</param>
    public static void TempBanConnection(IConnection connection)
    {
        // A connection without an identifier has nothing to match against, so it is not recorded.
        if (string.IsNullOrEmpty(connection.Identifier))
            return;
        lock (_tempBannedConnections)
        {
            _tempBannedConnections.Add(connection.Identifier);
        }
    }

    /// <summary>
    /// Temporarily bans (without saving to persistent storage) a user ID. 
    /// </summary>
    /// <param name="userId">The bad user ID.</param>
    public static void TempBanUser(string userId)
    {
        lock (_tempBannedUsers)
        {
            _tempBannedUsers.Add(userId);
        }
    }

    /// <summary>
    /// Returns true if this userID is not allowed to connect to the session using the "temp ban" mechanism.
    /// </summary>
    public static bool IsTempBanned(string userId)
    {
        lock (_tempBannedUsers)
        {
            return _tempBannedUsers.Contains(userId);
        }
    }

    /// <summary>
    /// Returns true if this connection is not allowed to connect to the session using the "temp ban" mechanism.
    /// </summary>
    public static bool IsTempBanned(IConnection connection)
    {
        lock (_tempBannedConnections)
        {
            // Null or empty identifiers are never added, so such connections are never reported
            // banned.
            return _tempBannedConnections.Contains(connection.Identifier);
        }
    }

    /// <summary>
    /// Bans the user from the given world, or from all sessions if no world specified.
    /// </summary>
    /// <param name="fingerprint">The fingerprint to use.</param>
    /// <param name="world">The world to ban them in. A null value will ban from everywhere.</param>
    public static void Ban(UserFingerprint fingerprint, RecordId? world = null)
    {
        UpdateRestriction(r =>
        {
            if (world != null)
            {
                // World bans are stored under the RecordId string form, which IsBanned compares
                // against.
                r.BanFromWorld(fingerprint, world.ToString());
            }
            else
            {
                r.ActivateBan(fingerprint);
            }
        });
    }

    /// <summary>
    /// Removes any active bans, global or local.
    /// </summary>
    /// <param name="fingerprint">The fingerprint to use.</param>
    /// <param name="world">The world to unban them in. A null value for the world will remove the ban that's global.</param>
    public static void RemoveBan(UserFingerprint fingerprint, RecordId? world = null)
    {
        UpdateRestriction(r =>
        {
            if (world == null)
            {
                r.RemoveBan(fingerprint);
            }
            else
            {
                r.RemoveBanFromWorld(fingerprint, world.ToString());
            }
        });
    }

    /// <summary>
    /// Un-blocks the user.
    /// </summary>
    /// <param name="fingerprint">The user to unblock.</param>
    public static void RemoveBlock(UserFingerprint fingerprint)
    {
        UpdateRestriction(r => r.SetBlock(fingerprint, BlockType.None));
    }

    /// <summary>
    /// Blocks the user's avatar from displaying for the current user (on this local machine).
    /// </summary>
    /// <param name="fingerprint">The user to block their avatar.</param>
    public static void BlockAvatar(UserFingerprint fingerprint)
    {
        UpdateRestriction(r => r.SetBlock(fingerprint, BlockType.Avatar));
    }

    /// <summary>
    /// Mutually blocks the user from anything that could be shared on this machine.
    /// </summary>
    public static void MutuallyBlock(UserFingerprint fingerprint)
    {
        UpdateRestriction(r => r.SetBlock(fingerprint, BlockType.Mutual));
    }

    /// <summary>
    /// Checks if this fingerprint is globally banned (or from the given world if specified)
    /// </summary>
    /// <param name="fingerprint">The fingerprint to use.</param>
    /// <param name="world">The desired world to check if banned from.</param>
    /// <returns>True if banned. Otherwise false.</returns>
    public static bool IsBanned(UserFingerprint fingerprint, RecordId? world = null)
    {
        // A null world checks only the full ban. A world check reads only that world's list and
        // ignores a full ban, so checking both takes two calls.
        return CurrentRestrictions?.HasMatch(fingerprint,
            entry => world == null ? entry.IsFullyBanned.Value : entry.BannedWorldList.Contains(world.ToString())) ?? false;
    }

    /// <summary>
    /// Checks if the user is mutually blocked.
    /// </summary>
    /// <param name="fingerprint">The user to check.</param>
    /// <returns>True if the user is mutually blocked. Otherwise false.</returns>
    public static bool IsMutuallyBlocked(UserFingerprint fingerprint)
    {
        return CurrentRestrictions?.HasMatch(fingerprint, e => e.BlockType.Value == BlockType.Mutual) ?? false;
    }

    /// <summary>
    /// Checks if this user is blocked visually from the local user.
    /// </summary>
    /// <param name="fingerprint">The user to check.</param>
    /// <returns>True if they're avatar blocked. Otherwise false.</returns>
    public static bool IsAvatarBlocked(UserFingerprint fingerprint)
    {
        // This is an exact match, so a mutually blocked user does not count as avatar blocked.
        return CurrentRestrictions?.HasMatch(fingerprint, e => e.BlockType.Value == BlockType.Avatar) ?? false;
    }

    /// <summary>
    /// Handlers run synchronously on the caller's thread, and their exceptions reach the caller.
    /// </summary>
    internal static void RunAllBlockingChanged()
    {
        OnAllBlockingChanged?.Invoke();
    }

    internal static void RunBlockingChanged(UserRestrictionsSettings.Entry entry)
    {
        OnBlockingChanged?.Invoke(entry);
    }
}
