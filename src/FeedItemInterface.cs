using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The template side of a data feed item: references to the fields of a piece of UI that show an
/// item (its name, key, description, icon, enabled state, the view it belongs to). Instantiate
/// copies the template (the ParentContainer slot, else this one's) under a root and fills the copy
/// from the item; sub items go under the ChildContainer.
/// </summary>
[Category(new string[] { "Radiant UI/Data Feeds/Interfaces" })]
public class FeedItemInterface : Component
{
	/// <summary>
	/// What Instantiate made: the copy's top slot and the copy of the interface.
	/// </summary>
	public readonly struct InstanceResult
	{
		public readonly Slot topRoot;

		public readonly FeedItemInterface primaryItem;

		public InstanceResult(Slot topRoot, FeedItemInterface primaryItem)
		{
			this.topRoot = topRoot;
			this.primaryItem = primaryItem;
		}
	}

	public readonly SyncRef<IField<bool>> HasData;

	public readonly SyncRef<IField<string>> ItemName;

	public readonly SyncRef<IField<string>> ItemKey;

	public readonly SyncRef<IField<string>> ItemDescription;

	public readonly SyncRef<IField<bool>> HasDescription;

	/// <summary>
	/// Destroyed when the item has no description.
	/// </summary>
	public readonly SyncRef<Slot> DescriptionCleanup;

	public readonly SyncRef<IField<Uri>> ItemIcon;

	public readonly SyncRef<IField<bool>> HasIcon;

	/// <summary>
	/// Destroyed when the item has no icon.
	/// </summary>
	public readonly SyncRef<Slot> IconCleanup;

	/// <summary>
	/// Given the view the item is shown in.
	/// </summary>
	public readonly SyncRef<SyncRef<IDataFeedView>> View;

	/// <summary>
	/// The top slot of the template (this one's slot when not set).
	/// </summary>
	public readonly SyncRef<Slot> ParentContainer;

	/// <summary>
	/// Where the item's sub items (and the members of a group) go.
	/// </summary>
	public readonly SyncRef<Slot> ChildContainer;

	/// <summary>
	/// Other interfaces of the same template, filled from the same item.
	/// </summary>
	public readonly SyncRefList<FeedItemInterface> NestedItems;

	public readonly SyncRef<IField<bool>> EnabledState;

	/// <summary>
	/// Copies the template under the root and fills the copy from the item. An interface already
	/// being walked (a template nested in itself) is not copied again: it is filled in place.
	/// </summary>
	public InstanceResult Instantiate(Slot root, IDataFeedView view, DataFeedItem item, Func<Type, Type> typeRemapper = null, HashSet<FeedItemInterface> walkedItems = null)
	{
		if (walkedItems != null && !walkedItems.Add(this))
		{
			Update(view, item);
			return new InstanceResult(base.Slot, this);
		}
		try
		{
			Slot template = ParentContainer.Target ?? base.Slot;
			Slot copy = template.Duplicate(root, keepGlobalTransform: false);
			copy.ActiveSelf = true;
			FeedItemInterface primary = FindCopy(template, copy, this);
			primary.Update(view, item);
			item.SetupVisible?.Invoke(copy.ActiveSelf_Field);
			return new InstanceResult(copy, primary);
		}
		finally
		{
			walkedItems?.Remove(this);
		}
	}

	/// <summary>
	/// The copy of the interface: the component of its type at the same place under the copied
	/// top slot.
	/// </summary>
	private static FeedItemInterface FindCopy(Slot template, Slot copy, FeedItemInterface original)
	{
		List<int> path = new List<int>();
		for (Slot slot = original.Slot; slot != template; slot = slot.Parent)
		{
			path.Insert(0, slot.ChildIndex);
		}
		Slot target = copy;
		foreach (int index in path)
		{
			target = target[index];
		}
		List<FeedItemInterface> originals = original.Slot.GetComponents<FeedItemInterface>();
		List<FeedItemInterface> copies = target.GetComponents<FeedItemInterface>();
		return copies[originals.IndexOf(original)];
	}

	public void Update(IDataFeedView view, DataFeedItem item)
	{
		Set(view, item);
		foreach (FeedItemInterface nested in NestedItems)
		{
			if (nested != null && nested != this)
			{
				nested.Set(view, item);
			}
		}
	}

	/// <summary>
	/// Fills the template's fields from the item (none are touched but HasData when it is null).
	/// </summary>
	public virtual void Set(IDataFeedView view, DataFeedItem item)
	{
		if (HasData.Target != null)
		{
			HasData.Target.Value = item != null;
		}
		if (View.Target != null)
		{
			View.Target.Target = view;
		}
		if (item == null)
		{
			return;
		}
		ItemName.Target?.AssignLocaleString(item.Label);
		if (ItemKey.Target != null)
		{
			ItemKey.Target.Value = item.ItemKey;
		}
		bool hasDescription = !string.IsNullOrEmpty(item.Description.content);
		if (HasDescription.Target != null)
		{
			HasDescription.Target.Value = hasDescription;
		}
		if (hasDescription)
		{
			ItemDescription.Target?.AssignLocaleString(item.Description);
		}
		else
		{
			DescriptionCleanup.Target?.Destroy();
		}
		if (ItemIcon.Target != null)
		{
			ItemIcon.Target.Value = item.Icon;
		}
		if (HasIcon.Target != null)
		{
			HasIcon.Target.Value = item.Icon != null;
		}
		if (item.Icon == null)
		{
			IconCleanup.Target?.Destroy();
		}
		if (EnabledState.Target != null)
		{
			item.SetupEnabled?.Invoke(EnabledState.Target);
		}
	}
}
