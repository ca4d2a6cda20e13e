/*
 * Shows a sync bag as child slots, one per element, each with a label, an editor for the element
 * and an "X" remove button, next to an add button supplied from outside. Setup stores the bag and
 * button and wires the button to AddNewPressed. The first OnChanges on the authority after a bag
 * is set clears the children, subscribes to the bag's add and remove events, and replays the bag's
 * current elements through the add handler. Both handlers defer their slot changes through
 * RunSynchronously. Each row holds a BagEditorItem naming its element, which is how removal finds
 * the row.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

#nullable enable

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class BagEditor : Component
{
	protected readonly SyncRef<ISyncBag> _targetBag;

	protected readonly SyncRef<Button> _addNewButton;

	// Set once and never cleared, so assigning a different bag later does not rebuild or
	// resubscribe.
	private bool setup;

	// The bag that was actually subscribed to, so OnDispose unsubscribes from it even if
	// _targetBag has since changed.
	private ISyncBag? _registeredBag;

	public virtual void Setup(ISyncBag target, Button button)
	{
		_targetBag.Target = target;
		_addNewButton.Target = button;
		button.Pressed.Target = AddNewPressed;
	}

	protected override void OnChanges()
	{
		if (!base.World.IsAuthority || _targetBag.Target == null || setup)
		{
			return;
		}
		setup = true;
		_registeredBag = _targetBag.Target;
		// Clears old rows before the replay below, so no element gets two rows.
		base.Slot.DestroyChildren();
		_targetBag.Target.ElementAdded += Target_ElementAdded;
		_targetBag.Target.ElementRemoved += Target_ElementRemoved;
		foreach (KeyValuePair<object, IWorldElement?> element in _targetBag.Target.Elements)
		{
			Target_ElementAdded(_targetBag.Target, element.Key, element.Value);
		}
		_addNewButton.Target.Enabled = _targetBag.Target.CanAutoAddElements;
	}

	private void Target_ElementRemoved(ISyncBag bag, object key, IWorldElement? element)
	{
		base.World?.RunSynchronously(delegate
		{
			foreach (Slot child in base.Slot.Children)
			{
				// Rows are matched by element reference, not by key, and only the first match is
				// destroyed.
				if (child.GetComponent((BagEditorItem i) => i.Item.RawTarget == element) != null)
				{
					child.Destroy();
					break;
				}
			}
		});
	}

	private void Target_ElementAdded(ISyncBag bag, object? key, IWorldElement? element)
	{
		base.World?.RunSynchronously(delegate
		{
			// A null key gives the name "Element - ", because concatenating null adds nothing.
			Slot slot = base.Slot.AddSlot("Element - " + key?.ToString());
			slot.AttachComponent<BagEditorItem>().Item.Target = element;
			BuildBagItem(bag, key, element, slot);
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void AddNewPressed(IButton button, ButtonEventData eventData)
	{
		// If the bag is a ConflictingSyncElement whose DirectAccessOnly is true, the press counts
		// only while the local user is interacting directly.
		if (_targetBag.Target is ConflictingSyncElement { DirectAccessOnly: not false } && !base.LocalUser.IsDirectlyInteracting())
		{
			return;
		}
		if (_targetBag.Target.CanAutoAddElements)
		{
			_targetBag.Target.AddElement();
		}
	}

	protected override void OnDispose()
	{
		if (_registeredBag != null)
		{
			_registeredBag.ElementAdded -= Target_ElementAdded;
			_registeredBag.ElementRemoved -= Target_ElementRemoved;
			_registeredBag = null;
		}
		base.OnDispose();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void RemovePressed(IButton button, ButtonEventData eventData)
	{
		if (_targetBag.Target is ConflictingSyncElement { DirectAccessOnly: not false } && !base.LocalUser.IsDirectlyInteracting())
		{
			return;
		}
		// Walks up from the pressed button to its row's BagEditorItem to learn which element to
		// remove.
		IWorldElement? item = button.Slot.GetComponentInParents<BagEditorItem>()?.Item.Target;
		if (item != null)
		{
			_targetBag.Target?.RemoveElement(item);
		}
	}

	protected virtual int MinLabelWidth => 24;

	protected virtual void BuildBagItem(ISyncBag bag, object? key, IWorldElement? item, Slot root)
	{
		root.AttachComponent<HorizontalLayout>().Spacing.Value = 4f;
		UIBuilder ui = new UIBuilder(root);
		RadiantUI_Constants.SetupEditorStyle(ui);
		// The label keeps a minimum width, the element editor takes spare space through a flexible
		// width of 1000, and the X button is fixed at 24.
		ui.Style.MinWidth = MinLabelWidth;
		BuildLabel(bag, key, item, ui);
		ui.Style.MinWidth = -1f;
		ui.Style.FlexibleWidth = 1000f;
		BuildBagElement(bag, key, item, ui);
		ui.Style.FlexibleWidth = 0f;
		ui.Style.MinWidth = 24f;
		ui.Button("X").Pressed.Target = RemovePressed;
	}

	protected virtual void BuildLabel(ISyncBag bag, object? key, IWorldElement? item, UIBuilder ui)
	{
		Text text = ui.Text(GetElementName(bag, key));
		// The label's color is driven by a button, and its colors are set on that button's first
		// color driver.
		text.Slot.AttachComponent<Button>().ColorDrivers.Add().ColorDrive.Target = text.Color;
		RadiantUI_Constants.SetupLabelDriverColors(text.Slot.GetComponent<Button>().ColorDrivers[0]);
		text.Slot.AttachComponent<ReferenceProxySource>().Reference.Target = item;
	}

	protected virtual void BuildBagElement(ISyncBag bag, object? key, IWorldElement? item, UIBuilder ui)
	{
		// The cast requires the element to be an ISyncMember; any other element type throws an
		// InvalidCastException.
		SyncMemberEditorBuilder.Build((ISyncMember)item, null, null, ui, 0.3f);
	}

	protected virtual string GetElementName(ISyncBag bag, object? key)
	{
		return "Item:";
	}
}
