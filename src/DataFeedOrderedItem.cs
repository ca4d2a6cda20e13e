/*
 * An item in an ordered list. It holds a comparable order value, flags marking the first and last
 * positions, and four move actions with their labels, all set in one InitSetup call.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedOrderedItem<T> : DataFeedValueElement<T> where T : IComparable<T>
{
	/// <summary>
	/// Unlike the other members, the four move callbacks are public fields, so code outside the
	/// class can reassign them after InitSetup.
	/// </summary>
	public Action<SyncDelegate<Action>> SetupMoveUp;

	public Action<SyncDelegate<Action>> SetupMoveDown;

	public Action<SyncDelegate<Action>> SetupMakeFirst;

	public Action<SyncDelegate<Action>> SetupMakeLast;

	public LocaleString MoveUpLabel { get; private set; }

	public LocaleString MoveDownLabel { get; private set; }

	public LocaleString MakeFirstLabel { get; private set; }

	public LocaleString MakeLastLabel { get; private set; }

	public Action<IField<bool>> SetupIsFirst { get; private set; }

	public Action<IField<bool>> SetupIsLast { get; private set; }

	/// <summary>
	/// The order value goes through the base InitSetupValue. Any label left out stays at
	/// default(LocaleString).
	/// </summary>
	public void InitSetup(Action<IField<T>> orderValue, Action<IField<bool>> setupIsFirst, Action<IField<bool>> setupIsLast, Action<SyncDelegate<Action>> setupMoveUp, Action<SyncDelegate<Action>> setupMoveDown, Action<SyncDelegate<Action>> setupMakeFirst, Action<SyncDelegate<Action>> setupMakeLast, LocaleString moveUpLabel = default, LocaleString moveDownLabel = default, LocaleString makeFirstLabel = default, LocaleString makeLastLabel = default)
	{
		InitSetupValue(orderValue);
		SetupIsFirst = setupIsFirst;
		SetupIsLast = setupIsLast;
		SetupMoveUp = setupMoveUp;
		SetupMoveDown = setupMoveDown;
		SetupMakeFirst = setupMakeFirst;
		SetupMakeLast = setupMakeLast;
		MoveUpLabel = moveUpLabel;
		MoveDownLabel = moveDownLabel;
		MakeFirstLabel = makeFirstLabel;
		MakeLastLabel = makeLastLabel;
	}
}
