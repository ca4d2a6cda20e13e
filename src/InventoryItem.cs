/*
 * Marks a slot as a packed inventory item and stores the rotation and scale it had when saved,
 * either in world space or relative to a user root. Unpack either applies those values back to the
 * slot or, when keeping position, resets each child to an identity transform. It then destroys the
 * wrapper slot and returns its first child.
 */
using System.Collections.Generic;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class InventoryItem : Component
{
	public readonly Sync<bool> RelativeToUserRoot;

	[OldName("SavedGlobalRotation")]
	public readonly Sync<floatQ> SavedRotation;

	public readonly Sync<float3> SavedScale;

	public override int Version => 1;

	protected override void OnAwake()
	{
		SavedRotation.Value = floatQ.Identity;
		SavedScale.Value = float3.One;
	}

	public Slot Unpack(bool keepExistingPosition = false, List<Slot> items = null)
	{
		if (!keepExistingPosition)
		{
			if (RelativeToUserRoot.Value)
			{
				// Without a local user root, the world root is used, which makes the saved values
				// effectively global.
				Slot slot = LocalUserRoot?.Slot ?? base.World.RootSlot;
				base.Slot.GlobalRotation = slot.LocalRotationToGlobal(SavedRotation.Value);
				base.Slot.GlobalScale = slot.LocalScaleToGlobal(SavedScale.Value);
			}
			else
			{
				base.Slot.GlobalRotation = SavedRotation.Value;
				base.Slot.GlobalScale = SavedScale.Value;
			}
		}
		else
		{
			foreach (Slot child in base.Slot.Children)
			{
				child.SetIdentityTransform();
			}
		}
		// The first child and the child list are captured before the wrapper is destroyed; the
		// result is null when there are no children.
		Slot result = ((base.Slot.ChildrenCount > 0) ? base.Slot[0] : null);
		items?.AddRange(base.Slot.Children);
		base.Slot.Destroy(base.Slot.Parent, preserveAssets: true);
		return result;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved at type version 0 gets RelativeToUserRoot set to true once loading completes.
		if (control.GetTypeVersion<InventoryItem>() == 0)
		{
			control.OnLoaded(this, delegate
			{
				RelativeToUserRoot.Value = true;
			}, 0);
		}
	}
}
