/*
 * Anchors a hand's tool, grab area or toolshelf to this component's slot while its avatar object
 * is equipped. Equip and dequip both go through SetAnchor. SetAnchor looks up the enabled
 * interaction handler on the user root for the side the object's node belongs to, then sets or
 * clears the chosen anchor. Loading older data remaps one anchor point value.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
public class AvatarToolAnchor : Component, IAvatarObjectComponent
{
    /// <summary>
    /// OnLoading compares this against the loaded type version, and data recorded at version 0 gets
    /// the Toolshelf remap.
    /// </summary>
    public override int Version => 1;

    public enum Point
    {
        Tool,

        /// <summary>
        /// Shares Tool's underlying value, so anything stored as Tooltip reads back as Tool.
        /// </summary>
        [Obsolete]
        Tooltip = Tool,
        GrabArea,
        Toolshelf,

        Menu
    }

    public readonly Sync<Point> AnchorPoint;

    public InteractionHandler FindCorrespondingTool(AvatarObjectSlot avatarObject)
    {
        Chirality chirality = avatarObject.Node.Value.GetChirality();
        UserRoot userRoot = avatarObject.Slot.ActiveUserRoot;
        if (userRoot == null)
        {
            return null;
        }
        // Nodes that are neither left nor right fall through to null, as does a missing user root.
        if (chirality == Chirality.Left)
        {
            return userRoot.GetRegisteredComponent<InteractionHandler>(
                (InteractionHandler c) => c.Side.Value == Chirality.Left
                                          && c.Enabled);
        }
        if (chirality == Chirality.Right)
        {
            return userRoot.GetRegisteredComponent<InteractionHandler>(
                (InteractionHandler c) => c.Side.Value == Chirality.Right
                                          && c.Enabled);
        }
        return null;
    }

    public void OnDequip(AvatarObjectSlot slot)
    {
        this.SetAnchor(false, slot);
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
        this.SetAnchor(true, slot);
    }

    public void SetAnchor(bool set, AvatarObjectSlot slot)
    {
        InteractionHandler interactionHandler = this.FindCorrespondingTool(slot);
        if (interactionHandler is null)
            return;
        // Menu has no case, so it sets no anchor.
        switch (AnchorPoint.Value)
        {
            case Point.Tool:
                interactionHandler.SetToolAnchor(set ? Slot : null);
                break;
            case Point.GrabArea:
                interactionHandler.SetGrabberAnchor(set ? Slot : null);
                break;
            case Point.Toolshelf:
                interactionHandler.SetToolshelfAnchor(set ? Slot : null);
                break;
        }
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        var lastLoadedVersion = control.GetTypeVersion(this.GetType());
        if (lastLoadedVersion == 0 && AnchorPoint.Value == Point.Toolshelf)
        {
            control.OnLoaded(this, () =>
            {
                AnchorPoint.Value = Point.Tool;
            });
        }
    }
}
