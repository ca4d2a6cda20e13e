/*
 * Declares the data feed contract: a view registers its own view data, enumerates items
 * asynchronously for a path, group keys and search phrase, and listens for changes through a
 * handler until it unregisters. DataFeedItemChange tells the handler what kind of change happened,
 * and IDataFeedView tracks and moves through the current category path.
 */
using Elements.Core;
using Elements.Data;
using Renderite.Shared;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[DataModelType]
public interface IDataFeed
{
	/// <summary>
	/// The returned object is what Enumerate and ListenToUpdates take as viewData, and it is handed
	/// back to UnregisterViewData.
	/// </summary>
	object RegisterViewData();

	void UnregisterViewData(object data);

	IAsyncEnumerable<DataFeedItem> Enumerate(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, string searchPhrase, object viewData);

	void ListenToUpdates(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, string searchPhrase, DataFeedUpdateHandler handler, object viewData);

	/// <summary>
	/// This call identifies a listener only by its path, group keys, search phrase and handler; it
	/// takes no viewData.
	/// </summary>
	void UnregisterListener(IReadOnlyList<string> path, IReadOnlyList<string> groupKeys, string searchPhrase, DataFeedUpdateHandler handler);

	LocaleString PathSegmentName(string segment, int depth);
}

public interface IDataFeedComponent : IDataFeed, IWorldElement
{
	/// <summary>
	/// Lets a caller check whether this feed can be queried in the background.
	/// </summary>
	bool SupportsBackgroundQuerying { get; }
}

[DataModelType]
public enum DataFeedItemChange
{
	Added,
	Updated,
	Removed,
	PathItemsInvalidated,
	PathSortingInvalidated,
	Unchanged
}

public interface IDataFeedView : IWorldElement
{
	IReadOnlyList<string> Path { get; }

	int CategoryDepth { get; }

	event Action<IReadOnlyList<string>> PathCategoryChanged;

	void MoveUpInCategory();

	void OpenSubCategory(IEnumerable<string> subpath);

	void SetCategoryPath(IEnumerable<string> path);
}
