/*
 * A test data feed that yields a set number of categories, labels and editable strings for any
 * path. Each label shows the path and a per-view tag made by RegisterViewData. The string fields
 * are backed by the synced StringValues list. It pushes no updates.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category("Debug")]
public class DebugFeed : Component, IDataFeedComponent, IDataFeed, IWorldElement
{
	public readonly Sync<int> CategoryCount;

	public readonly Sync<int> LabelItemCount;

	public readonly Sync<int> StringItemCount;

	public readonly SyncFieldList<string> StringValues;

	public bool SupportsBackgroundQuerying => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Each group starts with five entries, so a new feed yields fifteen items per query.
		CategoryCount.Value = 5;
		LabelItemCount.Value = 5;
		StringItemCount.Value = 5;
	}

	public async IAsyncEnumerable<DataFeedItem> Enumerate(IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string searchPhrase, object viewData)
	{
		// An explicit cast, so view data that is not a string throws here.
		string text = (string)viewData;
		// For example, path ["A","B"] gives "A->B", and an empty path gives "Root".
		string pathInfo = ((!path.Any()) ? "Root" : string.Join("->", path));
		for (int i = 0; i < CategoryCount.Value; i++)
		{
			// Keys run from "Category0" to "Category{n-1}" and reuse the current path, so all
			// items belong to the path being queried.
			yield return new DataFeedCategory("Category" + i, path, null, $"{pathInfo} Folder {i} (View: {text})");
		}
		for (int i = 0; i < LabelItemCount.Value; i++)
		{
			yield return new DataFeedLabel("Item" + i, path, null, $"{pathInfo} Item {i} (View: {text})");
		}
		for (int i = 0; i < StringItemCount.Value; i++)
		{
			// The for loop's variable is shared across iterations, so without this copy each
			// closure would see the final value of i.
			int index = i;
			DataFeedValueField<string> item = new DataFeedValueField<string>();
			item.InitBase("String" + i, path, null, $"{pathInfo} Item {i} (View: {text})");
			item.InitSetupValue(delegate(IField<string> field)
			{
				// Grows or shrinks StringValues to match StringItemCount before indexing, so index
				// is always in range when the setup runs.
				StringValues.EnsureExactCount(StringItemCount);
				StringValues.GetElement(index).DriveFrom(field);
			});
			yield return item;
		}
	}

	public void ListenToUpdates(IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string searchPhrase, DataFeedUpdateHandler handler, object viewData)
	{
	}

	public void UnregisterListener(IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string searchPhrase, DataFeedUpdateHandler handler)
	{
	}

	public LocaleString PathSegmentName(string segment, int depth)
	{
		// For example, segment "A" at depth 2 gives "A (2)".
		return $"{segment} ({depth})";
	}

	public object RegisterViewData()
	{
		// A four-character random tag, which Enumerate then puts into every label.
		return RandomX.String("abcdefghijklmnopqrstuvwxyz0123456789", 4);
	}

	public void UnregisterViewData(object data)
	{
	}
}
