using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Provides a feed of users in a specific world.
///
/// Can be filtered by search phrase, which will match user names.
/// </summary>
[Category("Radiant UI/Data Feeds/Feeds")]
public class WorldUsersFeed : Component, IDataFeedComponent
{
    /// <inheritdoc />
    public bool SupportsBackgroundQuerying => false;

    /// <inheritdoc />
    public override void OnUserJoined(User user)
    {
        // Only listeners whose search phrase matches the joining user are told, matching what they
        // would see from Enumerate.
        foreach (var handler in _updateHandlers)
            if (IsMatch(user, handler.searchPhrase))
            handler.handler.Invoke(UserToItem(user), DataFeedItemChange.Added);
    }

    /// <inheritdoc />
    public override void OnUserLeft(User user)
    {
        // A leaving user is matched with the same filter as on join, so a listener gets a removal
        // only for a user it was shown.
        foreach (var handler in _updateHandlers)
            if (IsMatch(user, handler.searchPhrase))
            handler.handler.Invoke(UserToItem(user), DataFeedItemChange.Removed);
    }

    private DataFeedEntity<User> UserToItem(User user)
    {
        var item = new DataFeedEntity<User>();
        // The reference ID is the item key so join and leave items for one user share a key, while
        // the user name is what is displayed.
        item.InitBase(user.ReferenceID.ToString(), null, null, user.UserName, null, null, null, null, null);
        item.InitEntity(user);
        return item;
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<DataFeedItem> Enumerate(IReadOnlyList<string>? path, IReadOnlyList<string>? groupKeys, string? searchPhrase, object viewData)
    {
        // Not currently supported, the items here are meant to be adjacent to one another
        if (path?.Count > 0 || groupKeys?.Count > 0)
            yield break;

        searchPhrase = searchPhrase?.Trim();
        // The phrase is matched against each user's name as the list is read, so users who join
        // later come only through join notifications.
        foreach (var user in World.AllUsers)
        {
            if (!IsMatch(user, searchPhrase))
                continue;
            yield return UserToItem(user);
        }
    }

    /// <summary>
    /// Determines whether the user's name contains the search phrase,
    /// as we need to be able to do that both when enumerating and when notifying about changes.
    /// </summary>
    public static bool IsMatch(User user, string? searchPhrase)
    {
        // A null or empty phrase matches every user.
        if (string.IsNullOrEmpty(searchPhrase))
            return true;

        // Matching ignores case with ordinal comparison, unlike EnumFeed, which uses the invariant
        // culture.
        return user.UserName.IndexOf(searchPhrase!, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    private HashSet<SearchPhraseFeedUpdateHandler> _updateHandlers = new HashSet<SearchPhraseFeedUpdateHandler>();

    /// <inheritdoc />
    public void ListenToUpdates(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, string searchPhrase, DataFeedUpdateHandler handler, object viewData)
    {
        // We don't support nested views
        if (path?.Count > 0 || groupKeys?.Count > 0)
            return;
        // The phrase is trimmed here as in Enumerate, so notifications and enumeration filter
        // alike.
        _updateHandlers.Add(new SearchPhraseFeedUpdateHandler(handler, searchPhrase?.Trim()));
    }

    /// <inheritdoc />
    public void UnregisterListener(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, string searchPhrase, DataFeedUpdateHandler handler)
    {
        if (path?.Count > 0 || groupKeys?.Count > 0)
            return;
        // Removal builds an equal entry, so it must pass the same handler and phrase as the
        // registration, up to surrounding spaces.
        _updateHandlers.Remove(new SearchPhraseFeedUpdateHandler(handler, searchPhrase?.Trim()));
    }

    /// <inheritdoc />
    public LocaleString PathSegmentName(string segment, int depth)
    {
        return (string)null;
    }

    /// <inheritdoc />
    public object? RegisterViewData()
    {
        return null;
    }

    /// <inheritdoc />
    public void UnregisterViewData(object? data)
    {
    }
}
