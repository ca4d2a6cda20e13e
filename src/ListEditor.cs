/*
 * Mirrors a sync list as child slots, one row per element in list order, and keeps them in step
 * with the list's add, remove and clear events. The first OnChanges on the authority clears old
 * rows, subscribes to the events and builds rows for the existing elements. Event handlers defer
 * their slot work through RunSynchronously. Row buttons locate their element by searching the
 * child slots, so child position must match list index, and OrderOffset is kept up to date for
 * that. Subclasses change labels, buttons and element building through the virtual members.
 */
namespace FenrefenEngine;

using System;
using System.Linq;
using System.Reflection;
using Elements.Core;

[Category(["Hidden"])]
public class ListEditor : Component
{
    protected readonly SyncRef<ISyncList> _targetList;

    protected readonly SyncRef<UIX.Button> _addNewButton;

    /// <summary>
    /// Elements that are SyncObjects get a label size of 1.0; all other elements get 0.15.
    /// </summary>
    protected virtual float LabelSize => _targetList.Target?.ElementType is Type t && typeof(SyncObject).IsAssignableFrom(t)
            ? 1.0f
            : 0.15f;

    protected bool setup;

    /// <summary>
    /// Set by the removal handler so the next OnChanges renumbers the labels.
    /// </summary>
    protected bool reindex;

    /// <summary>
    /// The list that was subscribed to is kept so OnDispose unsubscribes from that exact list, even
    /// if _targetList has changed since.
    /// </summary>
    private ISyncList? _registeredList;

    protected virtual FieldInfo? FieldInfo => null;

    protected virtual bool ReorderButtons => true;

    protected virtual bool RemoveButton => true;

    protected virtual int MinLabelWidth => 24;

    public virtual void Setup(ISyncList target, UIX.Button button)
    {
        _targetList.Target = target;
        _addNewButton.Target = button;
        // The add button calls AddNewPressed through the sync delegate.
        _addNewButton.Target.Pressed.Target = AddNewPressed;
    }

    protected override void OnChanges()
    {
        // Rows are built only where World.IsAuthority holds, and only once per component.
        if (World.IsAuthority && _targetList.Target != null && !setup)
        {
            setup = true;
            _registeredList = _targetList.Target;
            // Existing non-local rows are removed first so the full rebuild below does not
            // duplicate them.
            Slot.DestroyChildren(includeLocal: false);
            _targetList.Target.ElementsAdded += Target_ElementsAdded;
            _targetList.Target.ElementsRemoved += Target_ElementsRemoved;
            _targetList.Target.ListCleared += Target_ListCleared;
            // The current contents are replayed as a single add event starting at index 0.
            Target_ElementsAdded(_targetList.Target, 0, _targetList.Target.Count);
        }

        if (reindex)
        {
            Reindex();
            reindex = false;
        }
    }

    protected virtual void Reindex()
    {
        for (int i = 0; i < Slot.ChildrenCount; i++)
        {
            // Looks for a Text component on the first child of each row; a row without one keeps
            // its old label.
            UIX.Text? textComponent = Slot[i][0]?.GetComponent<UIX.Text>();
            if (textComponent is not null)
            {
                textComponent.Content.Value = GetElementName(_targetList.Target, i);
            }
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void AddNewPressed(IButton button, ButtonEventData eventData)
    {
        // A list marked direct-access-only ignores presses unless the local user is interacting
        // directly.
        if (_targetList.Target is ConflictingSyncElement { DirectAccessOnly: true }
            && !LocalUser.IsDirectlyInteracting())
        {
            // Direct interaction is required
            return;
        }
        _targetList.Target.AddElement();
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        if (_registeredList != null)
        {
            _registeredList.ElementsAdded -= Target_ElementsAdded;
            _registeredList.ElementsRemoved -= Target_ElementsRemoved;
            _registeredList.ListCleared -= Target_ListCleared;
            _registeredList = null;
        }
    }

    private void Target_ListCleared(ISyncList list)
    {
        World?.RunSynchronously(
            () =>
            {
                // Clearing the list removes every non-local row.
                Slot.DestroyChildren(includeLocal: false);
            }
        );
    }

    private void Target_ElementsRemoved(ISyncList list, int startIndex, int count)
    {
        World?.RunSynchronously(
            () =>
            {
                var toRemove = Pool.BorrowList<Slot>();
                // Rows are collected first and destroyed afterwards, and indices beyond the
                // current child count are skipped.
                for (int i = startIndex; i < startIndex + count; i++)
                {
                    if (i < Slot.ChildrenCount)
                    {
                        toRemove.Add(Slot[i]);
                    }
                }

                foreach (Slot slot in toRemove)
                {
                    slot.Destroy();
                }

                Pool.Return(ref toRemove);

                // Later rows are renumbered to close the gap. For example, removing 2 rows at
                // index 1 out of 5 gives the former rows 3 and 4 offsets 1 and 2.
                for (int i = startIndex; i < Slot.ChildrenCount; i++)
                {
                    Slot[i].OrderOffset = i;
                }

                reindex = true;
                MarkChangeDirty();
            }
        );
    }

    private void Target_ElementsAdded(ISyncList list, int startIndex, int count)
    {
        // Elements are captured now because the list may change before the deferred action runs.
        var newMembers = Pool.BorrowList<ISyncMember>();
        for (int i = startIndex; i < startIndex + count; i++)
        {
            newMembers.Add(list.GetElement(i));
        }

        World?.RunSynchronously(
            () =>
            {
                int listCount = list.Count;
                if (listCount == 0)
                {
                    return;
                }

                // Later rows shift by count to open a gap. For example, inserting 2 elements at
                // index 1 into 4 rows moves rows 1 to 3 up by 2.
                for (int childIndex = Slot.ChildrenCount - 1; childIndex >= startIndex; childIndex--)
                {
                    Slot.GetChildAt(childIndex).OrderOffset += count;
                }

                for (int i = 0; i < newMembers.Count; i++)
                {
                    // Null or already removed elements get no row.
                    if (newMembers[i] != null && !newMembers[i].IsRemoved)
                    {
                        Slot slot = Slot.AddSlot("Element");
                        slot.OrderOffset = startIndex + i;
                        BuildListItem(list, startIndex + i, newMembers[i], slot);
                    }
                }

                Pool.Return(ref newMembers);
            }
        );
    }

    [SyncMethod(typeof(Delegate), null)]
    private void MoveUpPressed(IButton button, ButtonEventData eventData)
    {
        MoveElement(button, eventData, -1);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void MoveDownPressed(IButton button, ButtonEventData eventData)
    {
        MoveElement(button, eventData, 1);
    }

    private void MoveElement(IButton button, ButtonEventData eventData, int offset)
    {
        if (_targetList.Target is ConflictingSyncElement { DirectAccessOnly: true }
            && !LocalUser.IsDirectlyInteracting())
        {
            // Direct interaction is required
            return;
        }
        // The row index doubles as the list index, which holds only while rows and elements stay
        // aligned.
        int buttonIndex = FindButtonIndex(button);
        if (buttonIndex < 0)
        {
            return;
        }
        int index = buttonIndex + offset;
        // Moving the first row up gives -1, and moving the last row down gives Count; both are
        // ignored.
        if (index < 0 || index >= _targetList.Target?.Count)
        {
            return;
        }
        _targetList.Target?.MoveElementToIndex(buttonIndex, index);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void RemovePressed(IButton button, ButtonEventData eventData)
    {
        if (_targetList.Target is ConflictingSyncElement { DirectAccessOnly: true }
            && !LocalUser.IsDirectlyInteracting())
        {
            // Direct interaction is required
            return;
        }
        int buttonIndex = FindButtonIndex(button);
        if (buttonIndex < 0)
        {
            return;
        }
        _targetList.Target?.RemoveElement(buttonIndex);
    }

    private int FindButtonIndex(IButton button)
    {
        for (int i = 0; i < Slot.ChildrenCount; i++)
        {
            // Each row's buttons are searched, including disabled ones, so the search is linear in
            // the number of rows and buttons.
            if (Slot.GetChildAt(i).GetComponentsInChildren<UIX.Button>((Predicate<UIX.Button>)null, excludeDisabled: false).Any((UIX.Button b) => b == button))
            {
                return i;
            }
        }

        return -1;
    }

    protected virtual void BuildListItem(ISyncList list, int index, ISyncMember listItem, Slot root)
    {
        UIX.HorizontalLayout horizontalLayout = root.AttachComponent<UIX.HorizontalLayout>();
        horizontalLayout.Spacing.Value = 4f;
        UIX.UIBuilder ui = new UIX.UIBuilder(root);
        RadiantUI_Constants.SetupEditorStyle(ui);
        // Buttons in rows require lock-in before they react to a press.
        ui.Style.RequireLockInToPress = true;
        ui.Style.MinWidth = -1f;
        ui.Style.FlexibleWidth = 100f;
        // The element takes flexible width 100, and the buttons that follow get a fixed width of
        // 24.
        BuildListElement(list, listItem, GetElementName(list, index), ui);
        ui.Style.FlexibleWidth = 0f;
        ui.Style.MinWidth = 24f;
        if (ReorderButtons)
        {
            ui.Button("⮝").Pressed.Target = MoveUpPressed;
            ui.Button("⮟").Pressed.Target = MoveDownPressed;
        }
        if (RemoveButton)
        {
            ui.Button("X").Pressed.Target = RemovePressed;
        }
    }

    protected virtual void BuildListElement(ISyncList list, ISyncMember member, string name, UIX.UIBuilder ui)
    {
        SyncMemberEditorBuilder.Build(member, name, FieldInfo, ui, LabelSize);
    }

    protected virtual string GetElementName(ISyncList list, int index)
    {
        // By default each row is labelled with its zero-based index.
        return index.ToString();
    }
}
