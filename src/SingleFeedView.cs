/*
 * Shows every feed item in one list through ItemsManager, with no category handling. Each
 * generation start begins a new manager generation. Add, remove and update events go straight to
 * the manager, and the finished generation is sorted. Feed and search changes need no extra
 * listener, so those handlers are empty.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Data Feeds/Views" })]
public class SingleFeedView : DataFeedViewBase
{
	public readonly DataFeedItemMappingManager ItemsManager;

	// Updates are skipped until the items manager is valid.
	public override bool ShouldUpdate => ItemsManager.IsValid;

	protected override void FeedItemAdded(DataFeedItem item)
	{
		ItemsManager.AddItem(item);
	}

	protected override void FeedItemRemoved(DataFeedItem item)
	{
		ItemsManager.RemoveItem(item);
	}

	protected override void FeedItemUpdated(DataFeedItem item)
	{
		ItemsManager.UpdateItem(item);
	}

	protected override void OnFeedChanged(IDataFeedComponent previous, IDataFeedComponent next, string search)
	{
	}

	protected override void OnFeedGenerationFinished()
	{
		SortItems();
	}

	protected override void OnFeedGenerationStarted(IDataFeedComponent feed, IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string search, bool feedWasReset, ref object feedData, ref bool listenToEvents)
	{
		ItemsManager.BeginNewGeneration();
	}

	protected override void OnSearchPhraseChanged(string previous, string next)
	{
	}

	protected override void SortItems()
	{
		ItemsManager.SortItems();
	}
}
