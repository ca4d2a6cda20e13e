/*
 * Keeps a feed view in step with its Feed, Path, GroupingKeys and SearchPhrase, and leaves display
 * to subclasses through abstract hooks. On each change pass, and only for the updating user while
 * ShouldUpdate holds, OnChanges compares these settings with the snapshot taken at the last
 * generation. Any difference, a feed swap or a forced request cancels the running pass,
 * re-registers update listeners when needed, calls OnFeedGenerationStarted and starts a task that
 * enumerates the feed. Enumerated items reach FeedItemAdded in timed batches, followed by
 * OnFeedGenerationFinished. Between generations, the registered listener routes single item
 * changes to the add, update and remove hooks, or schedules a full regeneration or a re-sort.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using System.Diagnostics;
using System.Linq;

namespace FenrefenEngine;

public abstract class DataFeedViewBase : Component, IDataFeedView
{
    /// <summary>
    /// Buffered items are flushed once at least this long has passed since the last flush; the
    /// check runs only when a new item arrives.
    /// </summary>
    private static TimeSpan SUBMISSION_INTERVAL = TimeSpan.FromMilliseconds(100);
    
    public readonly SyncRef<IDataFeedComponent> Feed;
    public readonly SyncFieldList<string> Path;
    public readonly SyncFieldList<string> GroupingKeys;
    public readonly Sync<string> SearchPhrase;
    public readonly UserRef UpdatingUser;
    public readonly Sync<bool> ResetViewOnSave;

    /// <summary>
    /// Set outside OnChanges and consumed there on the next change pass.
    /// </summary>
    private bool _forceFeedRegeneration;
    private bool _forceFeedSort;
    private IDataFeedComponent? _currentFeed;
    private List<string>? _currentPath;
    private List<string>? _currentGroupingKeys;
    private string? _currentSearch;
    private CancellationTokenSource? _currentIteration;
    private object? _currentFeedData;
    private bool _eventsRegistered;
    
    public event Action<IReadOnlyList<string>>? PathCategoryChanged;

    public abstract bool ShouldUpdate { get; }
    
    IReadOnlyList<string> IDataFeedView.Path => Path;
    /// <summary>
    /// Only one user drives generation: the assigned user, or the host when no user is assigned.
    /// </summary>
    protected bool IsUpdatingUser => UpdatingUser.Target == LocalUser || 
                                      (UpdatingUser.Target == null && LocalUser.IsHost);

    protected override void OnSaving(SaveControl control)
    {
        base.OnSaving(control);

        if (ResetViewOnSave.Value)
        {
            // Before saving, the view settings are reset so the saved copy holds a default view;
            // the copies taken with ToList survive the Clear calls and are restored once the save
            // completes.
            control.OnBeforeSaveStart(() =>
            {
                User? prevUser = UpdatingUser.Target;
                var prevPath = Path.ToList();
                var prevGrouping = GroupingKeys.ToList();
                string? prevSearch = SearchPhrase.Value;

                UpdatingUser.Target = null;
                Path.Clear();
                GroupingKeys.Clear();
                SearchPhrase.Value = null;
                
                control.OnSaved(() =>
                {
                    UpdatingUser.Target = prevUser;
                    Path.AddRange(prevPath);
                    GroupingKeys.AddRange(prevGrouping);
                    SearchPhrase.Value = prevSearch;
                });
            });
        }
    }

    [SyncMethod(typeof(PathSegmentConverter), [])]
    public LocaleString PathSegmentName(string pathSegment, int depth)
    {
        if (_currentFeed != null)
            return _currentFeed.PathSegmentName(pathSegment, depth);
        
        // Without a current feed, the raw segment is shown.
        return pathSegment;
    }
    
    protected abstract void SortItems();

    protected abstract void OnSearchPhraseChanged(string? previous, string? next);
    
    protected abstract void OnFeedChanged(IDataFeedComponent? previous, IDataFeedComponent? next, string? search);
    protected abstract void OnFeedGenerationStarted(IDataFeedComponent? feed, IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string? search, bool feedWasReset, ref object? feedData, ref bool registerEvents);

    protected abstract void FeedItemAdded(DataFeedItem item);
    protected abstract void FeedItemUpdated(DataFeedItem item);
    protected abstract void FeedItemRemoved(DataFeedItem item);
    protected abstract void OnFeedGenerationFinished();

    #region Category Stuff
    
    public int CategoryDepth => Path.Count;
    
    public void MoveUpInCategory()
    {
        // At the top level this does nothing.
        if (Path.Count == 0)
            return;
        
        Path.RemoveAt(Path.Count - 1);
    }

    public void OpenSubCategory(IEnumerable<string> subpath)
    {
        foreach (var segment in subpath)
            Path.Add(segment);
    }

    public void SetCategoryPath(IEnumerable<string> path)
    {
        Path.Clear();
        Path.AddRange(path);
    }

    private bool IsCurrentPathInvalid
    {
        get
        {
            // Having no snapshot yet, as before the first generation, counts as changed.
            if (_currentPath == null)
                return true;

            if (Path.Count != _currentPath.Count)
                return true;

            // Compares element by element: Path [a, b] against snapshot [a, c] is invalid at index
            // 1.
            for (int i = 0; i < Path.Count; i++)
            {
                if (Path[i] != _currentPath[i])
                    return true;
            }

            return false;
        }
    }

    private bool IsCurrentGroupingKeysInvalid
    {
        get
        {
            if (_currentGroupingKeys == null)
                return true;

            if (GroupingKeys.Count != _currentGroupingKeys.Count)
                return true;

            for (int i = 0; i < GroupingKeys.Count; i++)
            {
                if (GroupingKeys[i] != _currentGroupingKeys[i])
                    return true;
            }

            return false;
        }
    }

    #endregion


    private void CancelIteration()
    {
        // Cancels the token that the running GenerateFeed checks; a fresh source is created for
        // each regeneration.
        _currentIteration?.Cancel();
        _currentIteration = null;
    }

    protected override void OnChanges()
    {
        // Other users skip generation entirely, so only the driving user queries the feed.
        if (!IsUpdatingUser)          return;
        if (!ShouldUpdate)            return;

        var newFeed = Feed.Target;
        var search = SearchPhrase.Value?.Trim();
        // Null and whitespace-only phrases both become an empty string, so switching between them
        // causes no regeneration.
        if (string.IsNullOrWhiteSpace(search))
            search = "";
        
        // regenerations from outside
        bool regenerate = _forceFeedRegeneration;
        bool feedReset = false;
        
        // The flag is consumed once read; a pass that returned early above leaves it set for a
        // later pass.
        _forceFeedRegeneration = false;

        // feed changes stuff
        if (newFeed != _currentFeed)
        {
            feedReset = true;
            regenerate = true;
            // View data registered with the old feed is released before the new feed hands out its
            // own; that data is later passed to Enumerate and ListenToUpdates.
            _currentFeed?.UnregisterViewData(_currentFeedData);
            _currentFeedData = newFeed?.RegisterViewData();

            OnFeedChanged(_currentFeed, newFeed, search);
        }

        // invalid path stuff
        var pathInvalid = IsCurrentPathInvalid;
        var groupingInvalid = IsCurrentGroupingKeysInvalid;
        var searchInvalid = _currentSearch != search;

        // On a feed swap, OnFeedChanged has already received the new phrase, so the search hook
        // fires only for a phrase change on the same feed.
        if (!feedReset && searchInvalid)
            OnSearchPhraseChanged(_currentSearch, search);

        // regenerate if the search phrase is invalid
        if (!regenerate && searchInvalid)
            regenerate = true;
        
        // regenerate if the path is invalid
        if (!regenerate && pathInvalid)
            regenerate = true;
        
        if (!regenerate && groupingInvalid)
            regenerate = true;

        if (regenerate)
        {
            _forceFeedSort = false;
            CancelIteration();

            // A forced regeneration alone keeps the current listener; a change of feed, path,
            // grouping or search needs a new one, because registration is made with those values.
            bool mustRegisterEvents = feedReset || pathInvalid || groupingInvalid || searchInvalid;

            // unregister listener to the old one if needed
            if (mustRegisterEvents && _eventsRegistered)
                UnregisterEvents();
            
            _currentIteration = new CancellationTokenSource();
            _currentFeed = newFeed;
            // These are copies, so later edits to Path and GroupingKeys show up as differences on
            // the next pass.
            _currentPath = Path.ToList();
            _currentGroupingKeys = GroupingKeys.ToList();
            _currentSearch = search;
            
            object? data = _currentFeedData;
            // Subclasses may replace the feed data and turn listener registration on or off
            // through the ref arguments; the task uses the values as they come back.
            OnFeedGenerationStarted(_currentFeed, _currentPath, _currentGroupingKeys, _currentSearch, feedReset, ref data, ref mustRegisterEvents);
            
            if (_currentFeed != null)
            {
                StartTask(async () =>
                {
                    try
                    {
                        // start listening to feed changes to recreate the feed
                        if (mustRegisterEvents)
                        {
                            _eventsRegistered = true;
                            // Listening starts before enumeration and uses the same data passed to
                            // Enumerate.
                            _currentFeed!.ListenToUpdates(_currentPath, _currentGroupingKeys, _currentSearch, OnFeedChanged, data);
                        }

                        await GenerateFeed(_currentFeed!, _currentPath!, _currentGroupingKeys!, _currentSearch!, data, _currentIteration!.Token);
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged together with the request that caused them instead
                        // of propagating out of the task.
                        UniLog.Error($"Exception when generating feed.\n"
                                     + $"Path: {string.Join(" -> ", _currentPath)}\n"
                                     + $"Grouping: {string.Join(" -> ", _currentGroupingKeys)}\n"
                                     + $"Search: {_currentSearch}\n"
                                     + $"Feed: {_currentFeed}\n"
                                     + $"{ex}", true);
                    }
                });
            }
            else
            {
                // With no feed there is nothing to enumerate, so the pass finishes at once.
                OnFeedGenerationFinished();
            }
        }
        else if (_forceFeedSort)
        {
            // A sort request is acted on only when no regeneration happens in the same pass; a
            // regeneration clears it instead.
            _forceFeedSort = false;
            SortItems();
        }
        
        // pathInvalid was measured before the snapshot was updated, so this fires once per path
        // change.
        if (pathInvalid)
            PathCategoryChanged?.Invoke(Path);
    }
    
    private void UnregisterEvents()
    {
        if (_currentFeed == null)
            return;
        
        // Passes the current snapshot, which holds the same values given to ListenToUpdates at
        // registration.
        _currentFeed!.UnregisterListener(_currentPath, _currentGroupingKeys, _currentSearch, OnFeedChanged);
        _eventsRegistered = false;
    }

    protected void ForceRegenerate()
    {
        _forceFeedRegeneration = true;
        // Schedules another OnChanges pass, which reads the flag.
        MarkChangeDirty();
    }

    /// <summary>
    /// This is the listener handed to the feed. Full invalidations go through the change pass,
    /// while single item changes are queued to the hooks via RunSynchronously instead of being
    /// called directly. Other change kinds are ignored.
    /// </summary>
    private void OnFeedChanged(DataFeedItem item, DataFeedItemChange change)
    {
        switch (change)
        {
            case DataFeedItemChange.PathItemsInvalidated:
                ForceRegenerate();
                break;

            case DataFeedItemChange.PathSortingInvalidated:
                _forceFeedSort = true;
                MarkChangeDirty();
                break;

            case DataFeedItemChange.Added:
                RunSynchronously(() => FeedItemAdded(item));
                break;
            
            case DataFeedItemChange.Removed:
                RunSynchronously(() => FeedItemRemoved(item));
                break;
            
            case DataFeedItemChange.Updated:
                RunSynchronously(() => FeedItemUpdated(item));
                break;
        }
    }

    private async Task GenerateFeed(IDataFeedComponent feed, List<string> path, List<string> groupingKeys, string searchPhrase, object? feedData, CancellationToken cancellationToken)
    {
        // Feeds that allow it are queried in the background; every call into the hooks switches
        // back to the world first.
        if (feed.SupportsBackgroundQuerying)
            await default(ToBackground);
        
        if (cancellationToken.IsCancellationRequested)
            return;

        Stopwatch submissionTimer = Stopwatch.StartNew();
        var submissionFeed = new List<DataFeedItem>();
        try
        {
            // Cancellation is checked for each item, so a superseded generation stops at its next
            // item and drops what it has buffered.
            await foreach (var item in feed.Enumerate(path, groupingKeys, searchPhrase, feedData))
            {
                if (cancellationToken.IsCancellationRequested)
                    return;
                
                submissionFeed.Add(item);
                if (submissionTimer.Elapsed >= SUBMISSION_INTERVAL)
                    await SubmitItems();
            }
        }
        catch (Exception ex)
        {
            // An enumeration error ends the loop, but items already gathered are still submitted
            // and the generation still finishes.
            UniLog.Error($"Exception when enumerating data feed\n: {feed}\n{ex}", true);
        }

        if (cancellationToken.IsCancellationRequested)
            return;

        if (submissionFeed.Count > 0)
            await SubmitItems();

        // Returns to the world before calling the finishing hook.
        if (feed.SupportsBackgroundQuerying)
            await default(ToWorld);
        
        if (cancellationToken.IsCancellationRequested)
            return;
        
        OnFeedGenerationFinished();
        return;

        // Moves to the world to call FeedItemAdded for the batch, then back to the background; it
        // clears the batch and restarts the timer only if not cancelled.
        async Task SubmitItems()
        {
            if (feed.SupportsBackgroundQuerying)
                await default(ToWorld);
            
            if (cancellationToken.IsCancellationRequested)
                return;
            
            foreach (var item in submissionFeed)
                FeedItemAdded(item);

            if (feed.SupportsBackgroundQuerying)
                await default(ToBackground);
            
            if (cancellationToken.IsCancellationRequested)
                return;

            submissionFeed.Clear();
            submissionTimer.Restart();
        }
    }

    #region Dispose

    protected override void OnDispose()
    {
        // Drops the feed listener; this does nothing when no feed was ever set.
        UnregisterEvents();
        base.OnDispose();
    }

    #endregion
}
