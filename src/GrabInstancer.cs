/*
 * Stands in for a grabbable. When grabbed, it takes the grabbable returned by the base class's
 * Instantiate and hands the grab to that object, so the instancer itself is never held. IsGrabbed
 * is always false, Grabber is null, and Release throws. CanGrab allows a grab only when the
 * component is enabled, has a template, and passes the permission checks for itself and for the
 * first IGrabbable found under the template.
 */
using System;
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine
{
	[Category("Transform/Interaction")]
	[SingleInstancePerSlot]
	public class GrabInstancer : GrabInstancerBase, IGrabbable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IInteractionTarget
	{
		public readonly Sync<bool> Physical;

		public readonly Sync<int> GrabPriority;

		int IGrabbable.GrabPriority => GrabPriority.Value;

		public bool IsGrabbed => false;

		public bool CanGrab(Grabber grabber)
		{
			if (!Enabled)
			{
				return false;
			}
			if (Template.Target == null)
			{
				return false;
			}
			if (!Permissions.Check(this, (GrabbablePermissions p) => p.CanGrab(this)))
			{
				return false;
			}
			// The template's grabbable is checked against the permissions as well. A grab is
			// refused if the template has no grabbable or if that grabbable would itself be
			// denied.
			IGrabbable templateGrabbable = Template.Target.GetComponentInChildren<IGrabbable>();
			if (templateGrabbable == null)
			{
				return false;
			}
			if (!Permissions.Check(this, (GrabbablePermissions p) => p.CanGrab(templateGrabbable)))
			{
				return false;
			}
			return true;
		}

		public virtual int InteractionTargetPriority => 0;

		public InteractionDescription GetInteractionDescription(InteractionLaser laser)
		{
			return laser.GetGrabInteractionDescription(IsGrabbed);
		}

		public bool Scalable => false;

		public bool Receivable => false;

		public bool AllowOnlyPhysicalGrab => Physical.Value;

		public Grabber Grabber => null;

		public event Action<IGrabbable> OnLocalGrabbed;

		public event Action<IGrabbable> OnLocalReleased;

		protected override void OnAwake()
		{
			ActivateRoot.Value = true;
			EnableGrabbable.Value = true;
			SetInstancePersistent.Value = null;
		}

		public IGrabbable Grab(Grabber grabber, Slot holdSlot, bool supressEvents = false)
		{
			IGrabbable grabbable = Instantiate();
			if (!supressEvents)
			{
				// OnLocalGrabbed receives this instancer, not the new grabbable. It fires before
				// the new grabbable is grabbed.
				this.OnLocalGrabbed?.Invoke(this);
			}
			// supressEvents is not passed on, so the new grabbable's Grab is called without it.
			return grabbable.Grab(grabber, holdSlot);
		}

		public void Release(Grabber grabber, bool supressEvents = false)
		{
			// Nothing is ever held by the instancer, so there is nothing to release.
			throw new NotSupportedException("GrabInstancer cannot be grab released");
		}
	}
}
