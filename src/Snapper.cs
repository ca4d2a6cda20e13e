/*
 * On release, collects candidate SnapTargets, sorts them by distance from the snap center, and
 * offers this snapper to each in turn until one accepts. Candidates come from the whitelist when
 * it is non-empty. Otherwise they come from SnapTargets on colliders overlapping a small sphere
 * around the center. Grabbing does nothing. MakeSnappable wraps a slot in a new parent snap slot
 * and links the two one-to-one.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine
{
	[Category("Transform/Interaction")]
	public class Snapper : Component, IGrabEventReceiver
	{
		public readonly Sync<bool> UseBoundingBoxCenter;

		public readonly Sync<float> SnapCheckRadius;

		public readonly Sync<bool> CheckStaticColliders;

		public readonly SyncRefList<SnapTarget> SnapTargetWhitelist;

		public readonly SyncFieldList<string> Keywords;

		public override int Version => 1;

		public float3 SnapCenterPoint
		{
			get
			{
				// Uses either the centre of the bounding box computed for this slot or the slot's
				// global position.
				if (UseBoundingBoxCenter)
				{
					return BoundsHelper.ComputeBoundingBox(base.Slot, false, null, null, null).Center;
				}
				return base.Slot.GlobalPosition;
			}
		}

		protected override void OnAwake()
		{
			base.OnAwake();
			// Default radius in this slot's local scale.
			SnapCheckRadius.Value = 0.01f;
		}

		protected override void OnLoading(DataTreeNode node, LoadControl control)
		{
			base.OnLoading(node, control);
			// Data saved at type version 0 keeps static colliders in the check.
			if (control.GetTypeVersion<Snapper>() == 0)
			{
				RunSynchronously(delegate
				{
					CheckStaticColliders.Value = true;
				});
			}
		}

		void IGrabEventReceiver.OnGrabbed(IGrabbable grabbable)
		{
		}

		private bool FilterCollider(ICollider collider)
		{
			// When this is false, only plain Static colliders are excluded. When it is true, only
			// Static, Trigger, StaticTrigger and Active colliders are kept.
			if (!CheckStaticColliders.Value)
			{
				return collider.ColliderType != ColliderType.Static;
			}
			return collider.ColliderType == ColliderType.Static || collider.ColliderType == ColliderType.Trigger || collider.ColliderType == ColliderType.StaticTrigger || collider.ColliderType == ColliderType.Active;
		}

		void IGrabEventReceiver.OnReleased(IGrabbable grabbable)
		{
			if (!Enabled)
			{
				return;
			}
			List<SnapTargetCandidate> candidateList = Pool.BorrowList<SnapTargetCandidate>();
			float3 snapCenterPoint = SnapCenterPoint;
			// Whitelisted targets are measured to their slot's position and get usePoint false, so
			// no point is passed to TrySnap.
			if (SnapTargetWhitelist.Count > 0)
			{
				foreach (SnapTarget whitelistedTarget in SnapTargetWhitelist)
				{
					if (whitelistedTarget != null)
					{
						float3 targetPosition = whitelistedTarget.Slot.GlobalPosition;
						candidateList.Add(new SnapTargetCandidate(whitelistedTarget, MathX.Distance(ref snapCenterPoint, ref targetPosition), usePoint: false));
					}
				}
			}
			else
			{
				List<ICollider> colliders = Pool.BorrowList<ICollider>();
				// The radius is converted from this slot's local scale to global before the
				// overlap test.
				Physics.SphereOverlap(in snapCenterPoint, base.Slot.LocalScaleToGlobal(SnapCheckRadius), colliders, FilterCollider);
				foreach (ICollider overlapCollider in colliders)
				{
					// excludeDisabled is false, so disabled SnapTargets still become candidates.
					SnapTarget component = overlapCollider.Slot.GetComponent<SnapTarget>(null, excludeDisabled: false);
					if (component != null)
					{
						float3 colliderCenter = overlapCollider.GlobalBoundingBox.Center;
						// Distance is measured to the collider's bounding-box centre, not to the
						// target slot.
						candidateList.Add(new SnapTargetCandidate(component, MathX.Distance(ref snapCenterPoint, ref colliderCenter), usePoint: true));
					}
				}
				Pool.Return(ref colliders);
			}
			// Sorts nearest first. With candidates at 0.03 and 0.01, the 0.01 one is tried first.
			candidateList.Sort((SnapTargetCandidate a, SnapTargetCandidate b) => a.distance.CompareTo(b.distance));
			foreach (SnapTargetCandidate candidate in candidateList)
			{
				// Stops at the first target that accepts. If none accepts, nothing snaps. Only
				// candidates found by collider receive the snap centre point.
				if (candidate.target.TrySnap(this, fromFar: false, candidate.usePoint ? new float3?(snapCenterPoint) : ((float3?)null)))
				{
					break;
				}
			}
			Pool.Return(ref candidateList);
		}

		public void LinkWithSnapSlot(SnapTarget target, bool oneToOne = true)
		{
			// One-to-one clears both whitelists and makes the target direct-snap only, leaving the
			// two linked exclusively. Otherwise this snapper is added to the target's whitelist
			// and earlier entries are kept.
			if (oneToOne)
			{
				SnapTargetWhitelist.Clear();
				target.SnapperWhitelist.Clear();
				target.DirectSnapOnly.Value = true;
			}
			else
			{
				target.SnapperWhitelist.Add(this);
			}
			SnapTargetWhitelist.Add(target);
		}

		public static SnapTarget MakeSnappable(Slot slot)
		{
			// The new sibling takes the slot's transform and becomes its parent. The slot is then
			// reset to identity under it, keeping its placement.
			Slot snapSlot = slot.Parent.AddSlot(slot.Name + " - SnapSlot");
			snapSlot.CopyTransform(slot);
			SnapTarget snapTarget = snapSlot.AttachComponent<SnapTarget>();
			// The default snap distance is rescaled by the slot's global scale.
			snapTarget.MaximumSnapDistance.Value = slot.GlobalScaleToLocal(snapTarget.MaximumSnapDistance.Value);
			slot.SetParent(snapSlot);
			slot.SetIdentityTransform();
			slot.AttachComponent<Snapper>().LinkWithSnapSlot(snapTarget);
			// An existing Grabbable keeps its Scalable setting, while a new one is made scalable.
			// Both get ReparentOnRelease turned off.
			Grabbable grabbable = slot.GetComponent<Grabbable>();
			if (grabbable == null)
			{
				grabbable = slot.AttachComponent<Grabbable>();
				grabbable.Scalable.Value = true;
			}
			grabbable.ReparentOnRelease.Value = false;
			return snapTarget;
		}

		/// <summary>
		/// One snap option: the target, its distance from the snap centre, and whether the centre
		/// point is passed to TrySnap.
		/// </summary>
		private readonly struct SnapTargetCandidate
		{
			public readonly SnapTarget target;

			public readonly float distance;

			public readonly bool usePoint;

			public SnapTargetCandidate(SnapTarget target, float distance, bool usePoint)
			{
				this.target = target;
				this.distance = distance;
				this.usePoint = usePoint;
			}
		}
	}
}
