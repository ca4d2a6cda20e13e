/*
 * Lets grabbed items dropped on this UI element copy or move a component onto the Target slot.
 * TryReceive searches each grabbed slot's hierarchy for ReferenceProxy components and takes the
 * first one that points at a component on a slot other than Target. It then opens a context menu
 * with copy, move and cancel buttons.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Inspector" })]
public class SlotComponentReceiver : Component, IUIGrabReceiver
{
	public SyncRef<Slot> Target;

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		// With no Target set, it returns false and the drop is not accepted.
		if (Target.Target == null)
		{
			return false;
		}
		foreach (IGrabbable grabbable in items)
		{
			foreach (ReferenceProxy componentsInChild in grabbable.Slot.GetComponentsInChildren((ReferenceProxy x) => true))
			{
				// Proxies that don't point at a Component, or whose component is already on
				// Target, are skipped.
				if (!(componentsInChild.Reference.Target is Component component) || !(Target.Target != component.Slot))
				{
					continue;
				}
				// The menu opens asynchronously, so true is returned before the menu appears.
				StartTask(async delegate
				{
					ContextMenu contextMenu = await this.LocalUser.OpenContextMenu(this, eventData.source.Slot);
					contextMenu.AddItem("Inspector.Actions.CopyComponent".AsLocaleKey(), null, RadiantUI_Constants.Hero.GREEN).Button.LocalPressed += delegate
					{
						Target.Target.CopyComponent(component);
						this.LocalUser.CloseContextMenu(this);
					};
					contextMenu.AddItem("Inspector.Actions.MoveComponent".AsLocaleKey(), null, RadiantUI_Constants.Hero.PURPLE).Button.LocalPressed += delegate
					{
						Target.Target.MoveComponent(component);
						this.LocalUser.CloseContextMenu(this);
					};
					contextMenu.AddItem("General.Cancel".AsLocaleKey(), null, colorX.White).Button.LocalPressed += delegate
					{
						this.LocalUser.CloseContextMenu(this);
					};
				});
				// Only the first matching proxy gets a menu, even if more items were grabbed.
				return true;
			}
		}
		return false;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new SyncRef<Slot>();
	}

	public static new SlotComponentReceiver __New()
{
    return new SlotComponentReceiver();
}
public override ISyncMember GetSyncMember(int index)
{
    switch (index)
    {
        case 0: return persistent;
        case 1: return updateOrder;
        case 2: return EnabledField;
        case 3: return Target;
        default: throw new ArgumentOutOfRangeException();
    }
}
}
