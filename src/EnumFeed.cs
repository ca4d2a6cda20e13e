using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using EnumsNET;

namespace FenrefenEngine;

/// <summary>
/// Provides a feed of values from an enum type.
/// </summary>
[Category("Radiant UI/Data Feeds/Feeds")]
[GenericTypes(GenericTypesAttribute.Group.CommonEnums)]
public class EnumFeed<E> : Component, IDataFeedComponent where E : struct, Enum
{
    /// <summary>
    /// Should the enum values be sorted by their display order?
    /// </summary>
    public readonly Sync<bool> DisplayOrder;

    /// <summary>
    /// Are we removing aliases for the same values (i.e. should we distinct by underlying value or member name)
    /// </summary>
    public readonly Sync<bool> Distinct;

    /// <summary>
    /// Should we include ones marked as [Obsolete]
    /// </summary>
    public readonly Sync<bool> IncludeObsolete;

    /// <inheritdoc />
    public bool SupportsBackgroundQuerying => true;

    /// <summary>
    /// Initializes default values.
    /// </summary>
    protected override void OnAwake()
    {
        // Distinct starts enabled, so a new feed lists each underlying value once unless aliases
        // are explicitly wanted.
        base.OnAwake();
        Distinct.Value = true;
    }

    /// <inheritdoc />
    protected override void OnChanges()
    {
        base.OnChanges();
		// All three flags change which values are listed, so any one of them invalidates the whole
		// list for every listener.
		if (DisplayOrder.WasChanged || Distinct.WasChanged || IncludeObsolete.WasChanged)
        {
            // Resetting the flags here keeps a single change from invalidating the list again on
            // later change passes.
            DisplayOrder.WasChanged = false;
			Distinct.WasChanged = false;
			IncludeObsolete.WasChanged = false;
            foreach (var handler in _updateHandlers)
                handler.Invoke(null, DataFeedItemChange.PathItemsInvalidated);
        }
    }

    /// <inheritdoc />
    protected override void OnDispose()
    {
        // Clearing the handlers on dispose stops later flag changes from calling views that are
        // gone.
        _updateHandlers.Clear();
        base.OnDispose();
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<DataFeedItem> Enumerate(IReadOnlyList<string>? path, IReadOnlyList<string>? groupKeys, string? searchPhrase, object viewData)
    {
        // Not currently supported, the items here are meant to be adjacent to one another
        if (path?.Count > 0 || groupKeys?.Count > 0)
            yield break;

        // Display order and distinct are added as flags to the full member selection, so with both
        // off every member, including aliases, is listed.
        EnumMemberSelection selection = EnumMemberSelection.All;
        if (DisplayOrder.Value)
            selection |= EnumMemberSelection.DisplayOrder;
        if (Distinct.Value)
            selection |= EnumMemberSelection.Distinct;

        // Trimming first means a phrase of only spaces counts as no search and lists every value.
        searchPhrase = searchPhrase?.Trim();
        bool hasSearchPhrase = !string.IsNullOrEmpty(searchPhrase);
        foreach (var value in Enums.GetValues<E>(selection))
        {
            // The obsolete check runs on each value, so leaving obsolete values out costs an
            // attribute lookup per member.
            if (!IncludeObsolete.Value && Enums.GetAttributes(value).Any(a => a is ObsoleteAttribute))
                continue;
            var underlyingValue = value.ToString();
            // The search matches the value's string form without regard to case under the
            // invariant culture, so "red" matches "DarkRed".
            if (hasSearchPhrase && underlyingValue.IndexOf(searchPhrase!, StringComparison.InvariantCultureIgnoreCase) < 0)
                continue;
            var item = new DataFeedEnum<E>();

            // How the value is identified - in our case this is the name of the value within the enum.
            // This means that the persistence format doesn't rely on the value stored, allowing us
            // to change it between versions of FenrefenEngine without breaking persistence.
            // The second name is how the value is displayed.
            item.InitBase(underlyingValue, null, null, Enums.GetName<E>(value) ?? underlyingValue, null, null, null, null, null);

            // Function to initialize the value when it's constructed
            item.InitSetupValue((field) => field.Value = value);

            yield return item;
        }
    }

    private HashSet<DataFeedUpdateHandler> _updateHandlers = new HashSet<DataFeedUpdateHandler>();

    /// <inheritdoc />
    public void ListenToUpdates(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, string searchPhrase, DataFeedUpdateHandler handler, object viewData)
    {
        if (path?.Count > 0 || groupKeys?.Count > 0)
            return;
        // The handler set keys on the handler alone, so registering the same handler twice keeps
        // one entry.
        _updateHandlers.Add(handler);
    }

    /// <inheritdoc />
    public void UnregisterListener(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, string searchPhrase, DataFeedUpdateHandler handler)
    {
        if (path?.Count > 0 || groupKeys?.Count > 0)
            return;
        _updateHandlers.Remove(handler);
    }

    /// <inheritdoc />
    public LocaleString PathSegmentName(string segment, int depth)
    {
        // The feed has no subpaths, so there are no segment names to give.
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
