/*
 * Keeps a plain-text log of data feed events in a text field for debugging. Each generation start
 * replaces the StringBuilder. Added, removed, updated, sort and finish events then append lines to
 * it, and each marks the component change-dirty. OnChanges then copies the whole log into
 * TargetOutput, but only on the updating user.
 */
using System.Collections.Generic;
using System.Text;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Data Feeds/Views" })]
public class DebugDataFeedView : DataFeedViewBase
{
	public readonly SyncRef<IField<string>> TargetOutput;

	private StringBuilder _str;

	public override bool ShouldUpdate => IsUpdatingUser;

	protected override void OnAttach()
	{
		base.OnAttach();
		// On attach, a TextRenderer is created on the same slot and the output is pointed at its
		// Text field, so the log is visible with no wiring.
		TargetOutput.Target = Slot.AttachComponent<TextRenderer>(runOnAttachBehavior: true).Text;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (ShouldUpdate && TargetOutput.Target != null)
		{
			// _str stays null until the first generation starts, so the output is null until then.
			TargetOutput.Target.Value = _str?.ToString();
		}
	}

	protected override void FeedItemAdded(DataFeedItem item)
	{
		// Categories and other items get different leading markers before their label.
		if (item is DataFeedCategory)
		{
			_str.Append("\ud83d\udcc1");
		}
		else
		{
			_str.Append("\ud83d\uddce");
		}
		_str.AppendLine(item.Label.content);
		MarkChangeDirty();
	}

	protected override void FeedItemRemoved(DataFeedItem item)
	{
		_str.AppendLine("REMOVED: " + item.Label.content);
		MarkChangeDirty();
	}

	protected override void FeedItemUpdated(DataFeedItem item)
	{
		_str.AppendLine("UPDATED: " + item.Label.content);
		MarkChangeDirty();
	}

	protected override void OnFeedGenerationFinished()
	{
		_str.AppendLine("<DONE>");
		MarkChangeDirty();
	}

	protected override void OnFeedGenerationStarted(IDataFeedComponent feed, IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string search, bool feedWasReset, ref object feedData, ref bool listenToEvents)
	{
		// A fresh builder for each generation, so the text shows only the current generation's
		// events.
		_str = new StringBuilder();
		_str.AppendLine($"<FEED START (new feed: {feedWasReset})>");
		if (groupingKeys != null && groupingKeys.Count > 0)
		{
			_str.AppendLine("<GROUPING KEYS: " + string.Join(", ", groupingKeys) + ">");
		}
		MarkChangeDirty();
	}

	protected override void SortItems()
	{
		_str.AppendLine("<SORT REQUESTED>");
		MarkChangeDirty();
	}

	protected override void OnFeedChanged(IDataFeedComponent previous, IDataFeedComponent next, string search)
	{
	}

	protected override void OnSearchPhraseChanged(string previous, string next)
	{
	}
}
