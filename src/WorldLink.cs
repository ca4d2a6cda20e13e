/*
 * Holds a world address and a non-persisted list of live session addresses, and opens a world from
 * them on request. OpenLink keeps a snapshot of the targets it last launched plus an in-progress
 * flag, so repeated calls for unchanged targets start nothing new. The actual open runs in a task
 * through Userspace.OpenWorld, and a red text notice is spawned at the slot when no world comes
 * back. Data saved at type version 0 has its URL migrated after loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("World")]
public class WorldLink : Component, IWorldLink
{
    public Sync<Uri> URL;

    [NonPersistent]
    public SyncFieldList<Uri> ActiveSessionURLs;

    public SyncDelegate<WorldCreator> CreateIfNotExists;

    public Sync<Userspace.WorldRelation> WorldRelation;
    public Sync<bool> AutoFocus;
    public Sync<bool> GetExisting;

    private Uri _lastUrl;
    private List<Uri> _lastActiveSession;

    private bool _isOpening;

#pragma warning disable CS0618
    public override int Version => 1;
#pragma warning restore CS0618

    Uri IWorldLink.URL
    {
        get => URL;
        set => URL.Value = value;
    }

    IEnumerable<Uri> IWorldLink.ActiveSessionURLs
    {
        get => ActiveSessionURLs;
        set
        {
            // Assigning replaces the whole list, and a null value leaves it empty.
            ActiveSessionURLs.Clear();
            if (value != null)
                ActiveSessionURLs.AddRange(value);
        }
    }

    public bool HasAnyActiveSessionURLs => ActiveSessionURLs.Any(u => u != null);

    WorldCreator IWorldLink.CreateIfNotExists
    {
        get => CreateIfNotExists.Target;
        set => CreateIfNotExists.Target = value;
    }

    public bool HasAnyActiveSessionURL => ActiveSessionURLs.Any(u => u != null);

    /// <summary>
    /// Compares the snapshot to the live list position by position, so the same addresses in
    /// another order count as different. A null snapshot means nothing has been opened yet and also
    /// counts as different.
    /// </summary>
    private bool LastActiveSessionDifferent()
    {
        if (_lastActiveSession == null)
            return true;
        if (_lastActiveSession.Count != ActiveSessionURLs.Count)
            return true;
        for (var i = 0; i < _lastActiveSession.Count; i++)
            if (_lastActiveSession[i] != ActiveSessionURLs[i])
                return true;
        return false;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    /// <summary>
    ///     Opens the link.
    /// </summary>
    /// <returns>False if it cannot be opened</returns>
    public bool OpenLink(WorldStartSettings startInfo = null)
    {
        // A list holding only null entries counts as no session, so with a null URL nothing opens.
        if (URL.Value == null && !HasAnyActiveSessionURL)
            return false;
        // Changed targets clear the flag, letting a new open start even while an earlier one for
        // other targets is still pending.
        if (URL.Value != _lastUrl || LastActiveSessionDifferent())
            _isOpening = false;
        if (!_isOpening)
        {
            _isOpening = true;
            _lastUrl = URL.Value;
            // A copy is stored so that later edits to the synced list show up as a difference.
            _lastActiveSession = new List<Uri>(ActiveSessionURLs);
            StartTask(async () =>
            {
                // Settings built here read AutoFocus, GetExisting and WorldRelation when the task
                // runs, not when OpenLink was called.
                if (startInfo == null)
                    startInfo = new WorldStartSettings
                    {
                        AutoFocus = AutoFocus,
                        GetExisting = GetExisting,
                        Relation = WorldRelation
                    };

                startInfo.Link = this;

                World world = await Userspace.OpenWorld(startInfo);

                // Cleared after the await whether or not a world was returned, so a failed open
                // can be retried.
                _isOpening = false;
                if (world == null)
                {
                    string error = "You do not have permission to open this";
                    colorX errorColor = new colorX(1f, 0.2f, 0.3f);
                    NotificationMessage.SpawnTextMessage(Slot, error, errorColor);
                }
            });
            return true;
        }

        // Reached when an open for the same URL and sessions is still in progress.
        return false;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Only data saved at type version 0 is migrated. It waits for OnLoaded, so URL already
        // holds its loaded value.
        if (control.GetTypeVersion(GetType()) == 0)
            control.OnLoaded(this, () =>
            {
                URL.Value = MigrationHelper.MigrateLegacyURL(URL.Value, Cloud.Platform);
            });
    }

    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        URL = new Sync<Uri>();
        ActiveSessionURLs = new SyncFieldList<Uri>();
        ActiveSessionURLs.MarkNonPersistent();
        CreateIfNotExists = new SyncDelegate<WorldCreator>();
        WorldRelation = new Sync<Userspace.WorldRelation>();
        AutoFocus = new Sync<bool>();
        GetExisting = new Sync<bool>();
    }

    /// <summary>
    /// Indices 0 to 2 are inherited members and 3 to 8 follow the field order. Any other index
    /// throws.
    /// </summary>
    public override ISyncMember GetSyncMember(int index)
    {
        switch (index)
        {
            case 0:
                return persistent;
            case 1:
                return updateOrder;
            case 2:
                return EnabledField;
            case 3:
                return URL;
            case 4:
                return ActiveSessionURLs;
            case 5:
                return CreateIfNotExists;
            case 6:
                return WorldRelation;
            case 7:
                return AutoFocus;
            case 8:
                return GetExisting;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    public static WorldLink __New()
    {
        return new WorldLink();
    }
}
