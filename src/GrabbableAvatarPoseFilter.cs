/*
 * While an item is grabbed, adds Filter with Priority to the local user's AvatarObjectSlot whose
 * node matches the grabber's body node. On release or destruction, it removes the filter from
 * every slot it recorded. Nothing is registered when Filter is unset or no matching slot exists.
 */
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;

namespace FenrefenEngine
{
	[Category("Transform/Interaction")]
	public class GrabbableAvatarPoseFilter : Component, IGrabEventReceiver
	{
		public readonly SyncRef<IAvatarPoseFilter> Filter;

		public readonly Sync<int> Priority;

		private List<AvatarObjectSlot> _registeredSlots;

		public void OnGrabbed(IGrabbable grabbable)
		{
			if (Filter.Target == null || !(FindObjectSlot(grabbable) is AvatarObjectSlot avatarObjectSlot))
			{
				return;
			}
			avatarObjectSlot.Filters.Add(Filter.Target, Priority);
			if (_registeredSlots == null)
			{
				// The list is borrowed lazily on the first registration. Unregister returns it to
				// the pool, so the next grab borrows a fresh one.
				_registeredSlots = Pool.BorrowList<AvatarObjectSlot>();
			}
			_registeredSlots.Add(avatarObjectSlot);
		}

		public void OnReleased(IGrabbable grabbable)
		{
			Unregister();
		}

		private void Unregister()
		{
			if (Filter.Target == null || _registeredSlots == null)
			{
				return;
			}
			foreach (AvatarObjectSlot registeredSlot in _registeredSlots)
			{
				registeredSlot.Filters.Remove(Filter.Target);
			}
			Pool.Return(ref _registeredSlots);
		}

		protected override void OnDestroying()
		{
			// Removes the filter before destruction, so it does not stay on avatar slots after
			// this component is gone.
			Unregister();
			base.OnDestroying();
		}

		private AvatarObjectSlot FindObjectSlot(IGrabbable grabbable)
		{
			BodyNode targetNode = grabbable.Grabber.CorrespondingBodyNode.Value;
			// Picks the registered AvatarObjectSlot whose Node equals the body node of the
			// grabber's hand.
			return base.LocalUserRoot.GetRegisteredComponent((AvatarObjectSlot s) => s.Node.Value == targetNode);
		}
	}
}
