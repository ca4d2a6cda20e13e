/*
 * A feed item for an action that takes a value of type T, together with that value's field setup
 * and a highlight flag.
 */
using System;

namespace FenrefenEngine;

public class DataFeedValueAction<T> : DataFeedItem
{
	public Action<SyncDelegate<Action<T>>> SetupAction { get; private set; }

	public Action<IField<T>> SetupValue { get; private set; }

	public Action<IField<bool>> SetupHighlight { get; private set; }

	public void InitAction(Action<SyncDelegate<Action<T>>> setupAction, Action<IField<T>> setupValue)
	{
		SetupAction = setupAction;
		SetupValue = setupValue;
	}

	/// <summary>
	/// Wraps the constant in a setup that writes it into the given field each time that setup runs.
	/// </summary>
	public void InitAction(Action<SyncDelegate<Action<T>>> setupAction, T value)
	{
		InitAction(setupAction, delegate(IField<T> f)
		{
			f.Value = value;
		});
	}

	public void InitHighlight(Action<IField<bool>> setupHighlight)
	{
		SetupHighlight = setupHighlight;
	}
}
