/*
 * Base class for every feed item. It holds the key, path, grouping, label, icon and sort order,
 * plus callbacks that set up fields for visibility and enablement. Subclasses add their own setup
 * callbacks. Items are built with the parameterless constructor and then filled in by the Init
 * methods, each of which overwrites only the members it names.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public abstract class DataFeedItem
{
	private Func<long> _sortOrderGetter;

	public string ItemKey { get; private set; }

	public IReadOnlyList<string> Path { get; private set; }

	/// <summary>
	/// Null and empty paths both count as the root.
	/// </summary>
	public bool IsRootItem => Path == null || Path.Count == 0;

	public IReadOnlyList<string> GroupingParameters { get; private set; }

	/// <summary>
	/// A null list gives null &gt; 0, which is false, so no grouping counts as not grouped.
	/// </summary>
	public bool IsInGroup => GroupingParameters?.Count > 0;

	public LocaleString Label { get; private set; }

	public LocaleString Description { get; private set; }

	public Uri Icon { get; private set; }

	public Action<IField<bool>> SetupVisible { get; private set; }

	public Action<IField<bool>> SetupEnabled { get; private set; }

	/// <summary>
	/// With no getter set, the order is 0. The getter runs again on every read, so an
	/// InitSorting(Func) source can change the order later.
	/// </summary>
	public long SortingOrder => _sortOrderGetter?.Invoke() ?? 0;

	public bool HasSubItems => SubItems?.Count > 0;

	public IReadOnlyList<DataFeedItem> SubItems { get; private set; }

	public object CustomEntity { get; private set; }

	/// <summary>
	/// Resets visibility, enablement, icon and subitems to null when they are left out, but leaves
	/// Description as it was.
	/// </summary>
	public void InitBase(string itemKey, IReadOnlyList<string> path, IReadOnlyList<string> groupingParameters, LocaleString label, Uri icon = null, Action<IField<bool>> setupVisible = null, Action<IField<bool>> setupEnabled = null, IReadOnlyList<DataFeedItem> subitems = null, object customEntity = null)
	{
		ItemKey = itemKey;
		Path = path;
		GroupingParameters = groupingParameters;
		Label = label;
		Icon = icon;
		SubItems = subitems;
		CustomEntity = customEntity;
		InitVisible(setupVisible);
		InitEnabled(setupEnabled);
	}

	/// <summary>
	/// Runs the main overload first and sets the description last.
	/// </summary>
	public void InitBase(string itemKey, IReadOnlyList<string> path, IReadOnlyList<string> groupingParameters, LocaleString label, LocaleString description, Uri icon = null, Action<IField<bool>> setupVisible = null, Action<IField<bool>> setupEnabled = null, IReadOnlyList<DataFeedItem> subitems = null, object customEntity = null)
	{
		InitBase(itemKey, path, groupingParameters, label, icon, setupVisible, setupEnabled, subitems, customEntity);
		InitDescription(description);
	}

	public void InitVisible(Action<IField<bool>> setupVisible)
	{
		SetupVisible = setupVisible;
	}

	public void InitEnabled(Action<IField<bool>> setupEnabled)
	{
		SetupEnabled = setupEnabled;
	}

	public void InitDescription(LocaleString description)
	{
		Description = description;
	}

	public void InitSorting(long order)
	{
		// Captures the constant, so SortingOrder always returns it. For example, InitSorting(3)
		// gives 3.
		_sortOrderGetter = () => order;
	}

	public void InitSorting(Func<long> orderGetter)
	{
		_sortOrderGetter = orderGetter;
	}

	public override string ToString()
	{
		// Uses the nice type name. For a DataFeedLabel with key "Item0", this gives "<nice name> -
		// Key: Item0, Label: <label>".
		return $"{GetType().GetNiceName()} - Key: {ItemKey}, Label: {Label}";
	}
}
