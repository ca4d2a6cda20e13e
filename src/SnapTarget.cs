/*
 * Lets one Snapper be parented under this component's slot, either on request or automatically
 * when a grabbed Snapper touches a trigger sphere. On the authority, OnChanges creates or destroys
 * that sphere according to DirectSnapOnly and drives its radius from MaximumSnapDistance. On every
 * peer, it moves the contact handler to whichever sphere is current. CanSnap checks the
 * whitelists, filters, distance and angle, and Snap reparents the Snapper and settles it at the
 * slot's origin.
 */
using System;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Interaction" })]
public class SnapTarget : Component, IGrabbableReparentBlock, IInteractionBlock, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly SyncRefList<Snapper> SnapperWhitelist;

	public readonly SyncFieldList<string> SnapperKeywordWhitelist;

	public readonly SyncDelegateList<SnapperFilter> Filters;

	public readonly Sync<bool> DirectSnapOnly;

	public readonly Sync<float> MaximumSnapDistance;

	public readonly Sync<float> MaximumAngleDeviation;

	public readonly Sync<float> AnimationTime;

	public readonly Sync<bool> AutoSnap;

	protected readonly FieldDrive<float> _snapColliderRadius;

	protected readonly SyncRef<SphereCollider> proxySphere;

	private SphereCollider _lastProxySphere;

	public override int Version => 1;

	public bool HasItem => SnappedChild != null;

	// Scans only direct children and returns the first Snapper found, so HasItem is true whenever
	// any child carries one.
	public Snapper SnappedChild
	{
		get
		{
			for (int i = 0; i < base.Slot.ChildrenCount; i++)
			{
				Snapper component = base.Slot[i].GetComponent<Snapper>();
				if (component != null)
				{
					return component;
				}
			}
			return null;
		}
	}

	public bool DontReparent => true;

	public int MaxDepth => 0;

	// float.MaxValue leaves rotation unrestricted unless a smaller limit is set.
	protected override void OnAwake()
	{
		MaximumSnapDistance.Value = 0.1f;
		MaximumAngleDeviation.Value = float.MaxValue;
		AnimationTime.Value = 0.15f;
	}

	protected override void OnChanges()
	{
		// Only the authority creates or destroys the proxy sphere. The handler rewiring below runs
		// on every peer.
		if (base.World.IsAuthority)
		{
			// Adopts an existing sphere's radius as the drive target if none is linked yet.
			if (proxySphere.Target != null && _snapColliderRadius.Target == null)
			{
				_snapColliderRadius.Target = proxySphere.Target.Radius;
			}
			if (DirectSnapOnly.Value)
			{
				if (proxySphere.Target != null)
				{
					proxySphere.Target.Destroy();
					proxySphere.Target = null;
				}
			}
			else if (proxySphere.Target == null)
			{
				proxySphere.Target = base.Slot.AttachComponent<SphereCollider>();
				proxySphere.Target.Type.Value = ColliderType.Trigger;
				_snapColliderRadius.Target = proxySphere.Target.Radius;
			}
		}
		_ = proxySphere.Target;
		_ = AutoSnap.Value;
		// UnregisterColliderEvents clears _lastProxySphere, so the new target must be stored after
		// that call.
		if (_lastProxySphere != proxySphere.Target)
		{
			UnregisterColliderEvents();
			_lastProxySphere = proxySphere.Target;
			if (_lastProxySphere != null)
			{
				_lastProxySphere.ContactStart += ProxySphereContact;
			}
		}
		if (_snapColliderRadius.Target != null)
		{
			// The radius stays in local units, matching how CanSnap scales MaximumSnapDistance.
			_snapColliderRadius.Target.Value = MaximumSnapDistance;
		}
	}

	private void UnregisterColliderEvents()
	{
		if (_lastProxySphere != null)
		{
			_lastProxySphere.ContactStart -= ProxySphereContact;
			_lastProxySphere = null;
		}
	}

	// The contact stands in for the distance and angle test, so CanSnap runs with ignorePosition.
	// The grab is released before reparenting.
	private void ProxySphereContact(ICollider collider, ICollider other)
	{
		if (HasItem)
		{
			return;
		}
		IGrabbable grabbable = other.Slot.GetComponentInParents<IGrabbable>();
		if (grabbable != null && grabbable.IsGrabbed)
		{
			Snapper grabbedSnapper = other.Slot.GetComponentInParents<Snapper>();
			if (grabbedSnapper != null && CanSnap(grabbedSnapper, ignorePosition: true))
			{
				grabbable.Release(grabbable.Grabber);
				Snap(grabbedSnapper);
			}
		}
	}

	// Only the slot's own Snapper counts. force is passed as fromFar, which skips the position
	// checks.
	public bool TrySnap(Slot slot, bool force = false)
	{
		Snapper component = slot.GetComponent<Snapper>();
		if (component != null)
		{
			return TrySnap(component, force);
		}
		return false;
	}

	// The checks run in order: disabled or occupied targets refuse first. The distance limit is
	// scaled to global units; for example, 0.1 under a global scale of 2 allows 0.2.
	public bool CanSnap(Snapper snapper, bool ignorePosition = false, float3? position = null)
	{
		if (!Enabled)
		{
			return false;
		}
		if (HasItem)
		{
			return false;
		}
		if (!position.HasValue)
		{
			position = snapper.SnapCenterPoint;
		}
		if (Whitelisted(snapper) && PassesFilters(snapper))
		{
			if (!ignorePosition && (!(MathX.Distance(position.Value, base.Slot.GlobalPosition) <= base.Slot.LocalScaleToGlobal(MaximumSnapDistance.Value)) || !(MathX.Angle(snapper.Slot.GlobalRotation, base.Slot.GlobalRotation) <= MaximumAngleDeviation.Value)))
			{
				return false;
			}
			return true;
		}
		return false;
	}

	public bool TrySnap(Snapper snapper, bool fromFar = false, float3? position = null)
	{
		if (CanSnap(snapper, fromFar, position))
		{
			Snap(snapper);
			return true;
		}
		return false;
	}

	// A zero or negative AnimationTime sets the identity transform at once. Otherwise local
	// position, rotation and scale tween to zero, identity and one with a sine curve.
	public void Snap(Snapper snapper)
	{
		snapper.Slot.SetParent(base.Slot, AnimationTime.Value > 0f);
		if (AnimationTime.Value <= 0f)
		{
			snapper.Slot.SetIdentityTransform();
			return;
		}
		snapper.Slot.Position_Field.TweenTo(float3.Zero, AnimationTime, CurvePreset.Sine, null, null, base.Slot);
		snapper.Slot.Rotation_Field.TweenTo(floatQ.Identity, AnimationTime, CurvePreset.Sine, null, null, base.Slot);
		snapper.Slot.Scale_Field.TweenTo(float3.One, AnimationTime, CurvePreset.Sine, null, null, base.Slot);
	}

	private bool PassesFilters(Snapper snapper)
	{
		foreach (SnapperFilter filter in Filters)
		{
			// A null filter counts as passing. Any filter returning false rejects the Snapper.
			if (!(filter?.Invoke(snapper, this) ?? true))
			{
				return false;
			}
		}
		return true;
	}

	private bool Whitelisted(Snapper snapper)
	{
		// An empty list imposes no restriction. The keyword list needs at least one keyword that
		// the Snapper shares.
		if (SnapperWhitelist.Count > 0 && !SnapperWhitelist.Contains(snapper))
		{
			return false;
		}
		if (SnapperKeywordWhitelist.Count > 0 && !SnapperKeywordWhitelist.Any((string keyword) => snapper.Keywords.Contains(keyword)))
		{
			return false;
		}
		return true;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Version-0 data stored the distance in global units. Loading converts it to local units
		// (0.2 under global scale 2 becomes 0.1) and forces the proxy to be a trigger, all
		// deferred until the load has finished.
		if (control.GetTypeVersion<SnapTarget>() == 0)
		{
			RunSynchronously(delegate
			{
                if (proxySphere.Target != null)
                {
                    proxySphere.Target.Type.Value = ColliderType.Trigger;
                }
                MaximumSnapDistance.Value = base.Slot.GlobalScaleToLocal(MaximumSnapDistance.Value);
			});
		}
	}
}
