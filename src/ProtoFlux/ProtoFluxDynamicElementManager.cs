/*
 * Keeps a column of UI element slots in step with a synchronized list shown on a node visual.
 * OnChanges hands the list and the visual's UI builder to GenerateList, which reuses existing
 * slots by index, asks the subclass to build slots for new indices, and trims surplus slots from
 * the end. The add and remove buttons edit the list itself rather than the slots.
 */
using ProtoFlux.Core;
using System;
using System.Collections.Generic;
using FenrefenEngine.UIX;

namespace FenrefenEngine.ProtoFlux;

public abstract class ProtoFluxDynamicElementManager : Component
{
    public readonly SyncRef<ProtoFluxNodeVisual> Visual;
    public readonly RelayRef<ISyncList> List;
    public readonly Sync<int> MinElements;
    public readonly FieldDrive<bool> AddButtonEnabled;
    public readonly FieldDrive<bool> RemoveButtonEnabled;
    protected readonly SyncRefList<Slot> _elements;

    public ProtoFluxNode? Node => Visual.Target?.Node.Target;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Removing any entry from _elements also destroys its slot, deferred through
        // RunSynchronously.
        _elements.ElementsRemoving += OnElementsRemoving;
    }

    private void OnElementsRemoving(SyncElementList<SyncRef<Slot>> list, int startIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Slot? slot = list[startIndex + i].Target;
            if (slot != null)
                slot.RunSynchronously(slot.Destroy);
        }
    }

    [SyncMethod(typeof(ButtonEventHandler))]
    public void AddElement(IButton button, ButtonEventData eventData)
    {
        if (List.Target == null)
            return;

        List.Target.AddElement();
    }

    [SyncMethod(typeof(ButtonEventHandler))]
    public void RemoveElement(IButton button, ButtonEventData eventData)
    {
        if (List.Target == null)
            return;

        // An empty list has nothing to remove; otherwise the last element is removed.
        if (List.Target.Count == 0)
            return;

        List.Target.RemoveElement(List.Target.Count - 1);
    }

    internal void GenerateList(ProtoFluxNodeVisual visual, UIBuilder ui, ISyncList list)
    {
        ui.Style.MinHeight = 32;

        ui.NestInto(Slot);
        for (int i = 0; i < list.Count; i++)
        {
            Slot slot;
            if (_elements.Count <= i)
            {
                slot = GenerateElement(visual, ui, i);
                _elements.Add(slot);
            }
            else
                slot = _elements[i];

            // Keeps visual order matching list index, so the slot at index 2 gets offset 2.
            slot.OrderOffset = i;
        }
        while (_elements.Count > list.Count)
        {
            _elements[_elements.Count - 1].Destroy();
            _elements.RemoveAt(_elements.Count - 1);
        }
        ui.NestOut();

        AddButtonEnabled.Target.Value = true;
        // Remove is enabled only above the minimum: with MinElements 2 and three items it is on,
        // with two it is off.
        RemoveButtonEnabled.Target.Value = list.Count > MinElements.Value;
    }

    protected abstract Slot GenerateElement(ProtoFluxNodeVisual visual, UIBuilder ui, int index);

    protected override void OnChanges()
    {
        base.OnChanges();

        var l = List.Target;
        // No rebuild happens until both the list and the visual are set.
        if (l == null)
            return;

        var n = Visual.Target;
        if (n == null)
            return;

        var ui = n.LocalUIBuilder;

        GenerateList(n, ui, l);
    }
}
