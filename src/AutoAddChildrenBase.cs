/*
 * Base for components that track the children of their own slot. While AutoAddChildren is on, each
 * child added to the slot is passed to AddChild unless its tag is in AutoAddIgnoreTags, and each
 * removed child is passed to RemoveChild. Both are deferred through RunSynchronously. Switching
 * AutoAddChildren on replays every existing child through the add path. New components, and loaded
 * data lacking the ALIGNER_FILTERING flag, get the injected-children tag in the ignore list.
 */
using Elements.Data;

namespace FenrefenEngine;

public abstract class AutoAddChildrenBase : Component
{
	public const string ALIGNER_FILTERING = "ALIGNER_FILTERING";

	public const string IGNORE_INJECTED = "AUTO_INJECTED";

	public readonly Sync<bool> AutoAddChildren;

	public readonly SyncFieldList<string> AutoAddIgnoreTags;

	public abstract void AddChild(Slot child);

	public abstract void RemoveChild(Slot child);

	protected override void OnAwake()
	{
		base.OnAwake();
		base.Slot.ChildAdded += Slot_ChildAdded;
		base.Slot.ChildRemoved += Slot_ChildRemoved;
		AutoAddChildren.OnValueChange += AutoAddChildren_OnValueChange;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		AutoAddIgnoreTags.Add("AUTO_INJECTED");
	}

	private void AutoAddChildren_OnValueChange(SyncField<bool> syncField)
	{
		// Only the switch to true acts; turning it off leaves already added children with the
		// subclass.
		if (AutoAddChildren.Value)
		{
			RunSynchronously(delegate
			{
				foreach (Slot child in base.Slot.Children)
				{
					Slot_ChildAdded(base.Slot, child);
				}
			});
		}
	}

	private void Slot_ChildRemoved(Slot slot, Slot child)
	{
		// Removal skips the tag filter, so RemoveChild can receive children that the filter kept
		// out of AddChild.
		if (AutoAddChildren.Value)
		{
			RunSynchronously(delegate
			{
				RemoveChild(child);
			});
		}
	}

	private void Slot_ChildAdded(Slot slot, Slot child)
	{
		if (!AutoAddChildren.Value)
		{
			return;
		}
		RunSynchronously(delegate
		{
			if (ShouldAdd(child))
			{
				AddChild(child);
			}
		});
	}

	protected override void OnDispose()
	{
		base.Slot.ChildAdded -= Slot_ChildAdded;
		base.Slot.ChildRemoved -= Slot_ChildRemoved;
		base.OnDispose();
	}

	private bool ShouldAdd(Slot slot)
	{
		// An empty ignore list or an untagged child always passes; otherwise the filter is an
		// exact tag match.
		if (AutoAddIgnoreTags.Count == 0)
		{
			return true;
		}
		if (string.IsNullOrEmpty(slot.Tag))
		{
			return true;
		}
		if (AutoAddIgnoreTags.Contains(slot.Tag))
		{
			return false;
		}
		return true;
	}

	protected override void OnLoading(Elements.Core.DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (!control.GetFeatureFlag("ALIGNER_FILTERING").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				AutoAddIgnoreTags.Add("AUTO_INJECTED");
			});
		}
	}
}
