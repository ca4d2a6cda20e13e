/*
 * Component on an avatar group slot that keeps a synced reference to the group's original parent.
 */
using System;
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
public class AvatarGroup : Component
{
	public readonly SyncRef<Slot> OriginalParent;

	public override int Version => 1;

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// For data saved at version 0, an AvatarRoot is added after loading to any slot that has
		// an ObjectRoot.
		if (control.GetTypeVersion<AvatarGroup>() == 0)
		{
			control.OnLoaded(this, delegate
			{
				if (base.Slot.GetComponent<ObjectRoot>() != null)
				{
					base.Slot.GetComponentOrAttach<AvatarRoot>();
				}
			});
		}
	}
}
