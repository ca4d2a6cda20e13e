/*
 * Adds an avatar pose filter to the local user's hand while a tool is equipped and removes it when
 * the tool is dequipped. On equip, the active handler's side selects the left or right hand node.
 * The matching AvatarObjectSlot registered under the local user root receives Filter with
 * Priority, and that slot is remembered in a pooled list. Unregister removes the filter from every
 * remembered slot and returns the list.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Transform/Interaction")]
[OldTypeName("FenrefenEngine.TooltipAvatarPoseFilter")]
public class ToolAvatarPoseFilter : Component, IToolEventReceiver
{
    public readonly SyncRef<IAvatarPoseFilter> Filter;
    public readonly Sync<int> Priority;

    private List<AvatarObjectSlot> _registeredSlots;

    public void OnToolEquipped(ITool tool)
    {
        if (Filter.Target == null) return;

        var handler = tool.ActiveHandler;
        if (handler == null) return;

        // Only Left maps to the left hand; every other side value selects the right hand.
        var chirality = handler.Side.Value;
        BodyNode node = chirality == Chirality.Left
            ? BodyNode.LeftHand
            : BodyNode.RightHand;

        var slot = LocalUserRoot.GetRegisteredComponent<AvatarObjectSlot>(s => s.Node.Value == node);
        if (slot == null) return;

        slot.Filters.Add(Filter.Target, Priority);

        // The list is borrowed from the pool on the first successful registration.
        _registeredSlots ??= Pool.BorrowList<AvatarObjectSlot>();
        _registeredSlots.Add(slot);
    }

    public void OnToolDequipped(ITool tool)
    {
        Unregister();
    }

    private void Unregister()
    {
        // With no filter target there is nothing to remove, and the list is kept.
        if (Filter.Target == null)
        {
            return;
        }

        if (_registeredSlots != null)
        {
            foreach (var slot in _registeredSlots)
            {
                slot.Filters.Remove(Filter.Target);
            }

            Pool.Return(ref _registeredSlots);
        }
    }
}
