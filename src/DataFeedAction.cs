/*
 * Describes a feed item that triggers an action; it only stores the callbacks that set up the
 * action and its highlight flag.
 */
using System;

namespace FenrefenEngine;

public class DataFeedAction : DataFeedItem
{
	public Action<SyncDelegate<Action>> SetupAction { get; private set; }

	public Action<IField<bool>> SetupHighlight { get; private set; }

	/// <summary>
	/// Replaces any earlier action setup; nothing here calls the callback.
	/// </summary>
	public void InitAction(Action<SyncDelegate<Action>> setupAction)
	{
		SetupAction = setupAction;
	}

	public void InitHighlight(Action<IField<bool>> setupHighlight)
	{
		SetupHighlight = setupHighlight;
	}
}
