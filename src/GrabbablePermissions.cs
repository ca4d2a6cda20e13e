/*
 * Permission rules for grabbable components. CanGrab decides by a type list and then by a tag
 * filter. Validate rejects a grab only when the grabbing user fails CanGrab. Cleanup releases the
 * item, and by default a violation kicks the user. Data loaded at type version 0 gets
 * DynamicBoneChain added to the type list.
 */
using System;
using Elements.Core;

namespace FenrefenEngine
{
	[Category("Permissions")]
	public class GrabbablePermissions : PermissionsComponent
	{
		public readonly TagFilter Tags;

		public readonly Sync<ListFilterMode> ValidateTypeListMode;

		public readonly SyncTypeList ValidateTypes;

		public override int Version => 1;

		protected override void OnAwake()
		{
			base.OnAwake();
			// New instances start in blacklist mode.
			ValidateTypeListMode.Value = ListFilterMode.Blacklist;
		}

		public bool CanGrab(IGrabbable grabbable)
		{
			// In whitelist mode an unlisted type returns true at once, and in blacklist mode a
			// listed type does. Every other case is decided by the tag filter on the grabbable's
			// slot.
			if (ValidateTypeListMode.Value == ListFilterMode.Whitelist && !ValidateTypes.Contains(grabbable.GetType()))
			{
				return true;
			}
			if (ValidateTypeListMode.Value == ListFilterMode.Blacklist && ValidateTypes.Contains(grabbable.GetType()))
			{
				return true;
			}
			return Tags.ValidateTag(grabbable.Slot);
		}

		public override bool ValidatesType(Type type)
		{
			return typeof(IGrabbable).IsAssignableFrom(type);
		}

		public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.KickUser;

		public override void Cleanup(User user, Worker worker)
		{
			// The cast relies on ValidatesType limiting this component to IGrabbable workers.
			IGrabbable grabbable = (IGrabbable)worker;
			if (grabbable.IsGrabbed)
			{
				grabbable.Release(grabbable.Grabber);
			}
		}

		public override bool Validate(User user, Worker worker)
		{
			IGrabbable grabbable = (IGrabbable)worker;
			// Fails only when all three hold: the item is grabbed, its grabber's slot belongs to
			// this user, and CanGrab is false. A null anywhere in the grabber chain means no
			// match, so the check passes.
			if (grabbable.IsGrabbed && grabbable.Grabber?.Slot?.ActiveUserRoot?.ActiveUser == user && !CanGrab(grabbable))
			{
				return false;
			}
			return true;
		}

		protected override void OnLoading(DataTreeNode node, LoadControl control)
		{
			base.OnLoading(node, control);
			if (control.GetTypeVersion<GrabbablePermissions>() == 0)
			{
				RunSynchronously(delegate
				{
					ValidateTypes.Add(typeof(DynamicBoneChain));
				});
			}
		}
	}
}
