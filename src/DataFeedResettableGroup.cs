using System;

namespace FenrefenEngine;

/// <summary>
/// Group item whose members can be put back to their defaults by one action.
/// </summary>
public class DataFeedResettableGroup : DataFeedGroup
{
	public Action<SyncDelegate<Action>> ResetAction { get; private set; }

	public void InitResetAction(Action<SyncDelegate<Action>> resetAction)
	{
		ResetAction = resetAction;
	}
}
