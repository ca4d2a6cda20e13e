/*
 * Lets a user's hand pick up, hold, scale, release and destroy grabbable objects. Grab overloads
 * gather candidates from physics overlaps or dynamic grabbables, filter and rank them, and parent
 * each accepted item under a holder slot, recording it in _grabbedObjects. Release empties that
 * list, hands released items to the nearest receivers in this world and then in userspace, and
 * resets scaling. Grabbing an item already held by the same local user's other grabber records
 * that grabber as a scale reference instead. Removed items are pruned lazily from the list before
 * it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category("Users/Common Avatar System")]
public partial class Grabber : UserRootComponent
{
	public class GrabberKey
	{
	}

	public static readonly GrabberKey LEFT_HAND_KEY = new GrabberKey();

	public static readonly GrabberKey RIGHT_HAND_KEY = new GrabberKey();

	/// <summary>
	/// Items this grabber holds; entries can become removed and are pruned by CleanupGrabbed before
	/// most reads.
	/// </summary>
	private List<IGrabbable> _grabbedObjects = new List<IGrabbable>();

	public readonly SyncRef<User> AutoUpdateUser;

	public readonly Sync<float> ReleaseCheckRadius;

	public readonly Sync<BodyNode> CorrespondingBodyNode;

	protected readonly SyncRef<Grabber> _scaleReference;

	protected readonly Sync<float3> _baseScale;

	protected readonly Sync<float> _baseDistance;

	private Slot _localExternallyHeldItem;

	private Slot _localExternallyHeldItemParent;

	public Action BeforeUserspaceTransfer;

	protected readonly SyncRef<Slot> _holderSlot;

	public bool IsScaling => _scaleReference.Target != null;

	public Grabber ScaleReference => _scaleReference.Target;

	public Slot LocalExternallyHeldItem
	{
		get
		{
			// Forgets the stored item once it is removed or has been moved to a different parent
			// than it had when assigned.
			if (_localExternallyHeldItem != null && (_localExternallyHeldItem.IsRemoved || _localExternallyHeldItem.Parent != _localExternallyHeldItemParent))
			{
				_localExternallyHeldItem = null;
			}
			return _localExternallyHeldItem;
		}
		set
		{
			_localExternallyHeldItem = value;
			_localExternallyHeldItemParent = value?.Parent;
		}
	}

	public Slot HolderSlot
	{
		get
		{
			// Returns null for a removed component or slot, so callers must handle a missing
			// holder.
			if (IsRemoved || Slot.IsRemoved)
			{
				return null;
			}
			// Rebuilds a lost holder lazily, but only when the world allows synchronous changes;
			// otherwise the null target is returned.
			if (_holderSlot.Target == null && World.CanMakeSynchronousChanges)
			{
				CreateHolder();
			}
			return _holderSlot.Target;
		}
	}

	private void CreateHolder()
	{
		// Reuses an existing "Holder" child, so calling this again does not add a second holder.
		_holderSlot.Target = Slot.FindChildOrAdd("Holder", keepOrder: true);
		GrabbableReparentBlock grabbableReparentBlock = _holderSlot.Target.AttachComponent<GrabbableReparentBlock>();
		// The block on the holder stops items parented under it from being reparented further, one
		// level deep.
		grabbableReparentBlock.DontReparent.Value = true;
		grabbableReparentBlock.MaxDepth.Value = 1;
	}

	public Slot HolderSlotParent
	{
		get
		{
			return HolderSlot.Parent;
		}
		set
		{
			HolderSlot.Parent = value;
		}
	}

	public void ResetHolderSlot()
	{
		HolderSlot.Parent = Slot;
		HolderSlot.SetIdentityTransform();
	}

	/// <summary>
	/// Items still in the list but already removed do not count as held.
	/// </summary>
	public bool IsHoldingObjects => _grabbedObjects.Any((IGrabbable g) => !g.IsRemoved);

	/// <summary>
	/// All() is true on an empty list, so a grabber holding nothing reports that it can scale.
	/// </summary>
	public bool CanScaleHeldObjects => _grabbedObjects.All((IGrabbable g) => !g.IsRemoved && g.Scalable);

	public IReadOnlyList<IGrabbable> GrabbedObjects
	{
		get
		{
			CleanupGrabbed();
			return _grabbedObjects;
		}
	}

	public object LinkingKey { get; private set; }

	public bool DontReparent => true;

	public int MaxDepth => 1;

	public void RegisterKey(object linkingKey)
	{
		// Re-registering the same key does nothing; a new key first drops the old registration in
		// Userspace.
		if (LinkingKey != linkingKey)
		{
			UnregisterKey();
			Userspace.RegisterGrabber(linkingKey, this);
			LinkingKey = linkingKey;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ReleaseCheckRadius.Value = 1.5f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		CreateHolder();
	}

	protected override void OnCommonUpdate()
	{
		// Only the machine whose local user is AutoUpdateUser runs Update for this grabber.
		if (AutoUpdateUser.Target == World.LocalUser)
		{
			Update();
		}
	}

	public void UnregisterKey()
	{
		if (LinkingKey != null)
		{
			Userspace.UnregisterGrabber(LinkingKey, this);
			LinkingKey = null;
		}
	}

	private void CleanupGrabbed()
	{
		_grabbedObjects.RemoveAll((IGrabbable g) => g.IsRemoved);
	}

	public bool Grab(float3 point, float radius)
	{
		List<ICollider> colliders = Pool.BorrowList<ICollider>();
		World.Physics.SphereOverlap(in point, radius, colliders);
		// Uses the default arguments, so dynamic grabbables are included and several items may be
		// taken.
		bool result = Grab(colliders);
		Pool.Return(ref colliders);
		return result;
	}

	public bool Grab(List<ICollider> colliders, Predicate<IGrabbable> filter = null, bool includeDynamic = true, bool singleItem = false)
	{
		List<IGrabbable> grabbables = Pool.BorrowList<IGrabbable>();
		HashSet<IGrabbable> seenGrabbables = Pool.BorrowHashSet<IGrabbable>();
		foreach (ICollider collider in colliders)
		{
			IGrabbable grabbable = FindGrabbableInParents(collider.Slot, filter);
			// The set stops two colliders under the same grabbable from listing it twice.
			if (grabbable != null && seenGrabbables.Add(grabbable))
			{
				grabbables.Add(grabbable);
			}
		}
		// Dynamic grabbables are added after collider hits, still deduplicated and passed through
		// the same filter.
		if (includeDynamic)
		{
			foreach (IGrabbable dynamicGrabbable in World.GetDynamicGrabbables())
			{
				if (filter == null || filter(dynamicGrabbable))
				{
					if (seenGrabbables.Add(dynamicGrabbable))
					{
						grabbables.Add(dynamicGrabbable);
					}
				}
			}
		}
		Pool.Return(ref seenGrabbables);
		bool result = Grab(grabbables, singleItem);
		Pool.Return(ref grabbables);
		return result;
	}

	public bool Grab(List<IGrabbable> grabbables, bool singleItem)
	{
		bool result = false;
		// Keeps items already grabbed by someone, since they may start scaling, and items this
		// grabber can take.
		grabbables.RemoveAll((IGrabbable g) => !g.IsGrabbed && !g.CanGrab(this));
		if (grabbables.Count == 0)
		{
			return false;
		}
		World.BeginUndoBatch("Undo.GrabObjects".AsLocaleKey());
		if (!singleItem)
		{
			// Grabbable items come first, then higher GrabPriority; e.g. priorities 3, 5, 5 sort
			// to 5, 5, 3.
			grabbables.Sort(delegate(IGrabbable a, IGrabbable b)
			{
				bool canGrab = a.CanGrab(this);
				bool canGrab2 = b.CanGrab(this);
				if (canGrab == canGrab2)
				{
					return -a.GrabPriority.CompareTo(b.GrabPriority);
				}
				return canGrab ? (-1) : 1;
			});
		}
		int? grabbedPriority = null;
		foreach (IGrabbable grabbable in grabbables)
		{
			// After the first success only items of that same priority are tried; with 5, 5, 3
			// both 5s are grabbed and the loop stops at 3.
			if (grabbedPriority.HasValue && grabbable.GrabPriority != grabbedPriority.Value)
			{
				break;
			}
			// Single-item mode skips the nesting check and takes the first acceptable item.
			if (!ShouldGrab(grabbable, singleItem ? null : grabbables))
			{
				continue;
			}
			IGrabbable grabbed = grabbable.Grab(this, HolderSlot);
			if (grabbed != null)
			{
				_grabbedObjects.Add(grabbed);
				result = true;
			}
			else if (_scaleReference.Target == null && grabbable.Grabber is Grabber grabber && grabber != this && grabber.Slot.ActiveUserRoot?.ActiveUser == World.LocalUser && grabber.CanScaleHeldObjects)
			{
				_scaleReference.Target = grabber;
				// Stores the other holder's scale and the holder-to-holder distance as the
				// starting point for scaling.
				_baseScale.Value = grabber.HolderSlot.LocalScale;
				float3 holderPosition = HolderSlot.GlobalPosition;
				float3 referencePosition = _scaleReference.Target.HolderSlot.GlobalPosition;
				_baseDistance.Value = MathX.Distance(ref holderPosition, ref referencePosition);
				result = true;
			}
			if (result)
			{
				grabbedPriority = grabbable.GrabPriority;
				if (singleItem)
				{
					break;
				}
			}
		}
		World.EndUndoBatch();
		return result;
	}

	public bool Grab(IGrabbable grabbable)
	{
		if (!ShouldGrab(grabbable, null))
		{
			return false;
		}
		IGrabbable grabbed = grabbable.Grab(this, HolderSlot);
		if (grabbed != null)
		{
			_grabbedObjects.Add(grabbed);
			return true;
		}
		return false;
	}

	public bool ShouldGrab(IGrabbable grabbable, List<IGrabbable> grabbables)
	{
		// Items inside this grabber's own hierarchy, such as the holder's contents, are never
		// grabbed.
		if (grabbable.Slot.IsChildOf(Slot, includeSelf: false))
		{
			return false;
		}
		if (grabbables != null)
		{
			foreach (IGrabbable other in grabbables)
			{
				// A candidate nested under another grabbable candidate of equal priority is
				// skipped, so only the outer item is taken and its children move with it.
				if (other.CanGrab(this) && grabbable.GrabPriority == other.GrabPriority && grabbable.Slot.IsChildOf(other.Slot, includeSelf: false))
				{
					return false;
				}
			}
		}
		return true;
	}

	public void Release(bool supressEvents = false)
	{
		Slot holderSlot = HolderSlot;
		CleanupGrabbed();
		if (_grabbedObjects.Count > 0)
		{
			// The sphere is measured before release, while items still sit in the holder.
			BoundingSphere boundingSphere = BoundingSphere.FromBoundingBox((holderSlot != null) ? holderSlot.ComputeBoundingBox(includeInactive: true) : BoundingBox.Empty());
			foreach (IGrabbable grabbedObject in _grabbedObjects)
			{
				if (grabbedObject != null && !grabbedObject.IsRemoved)
				{
					grabbedObject.Release(this, supressEvents);
				}
			}
			// Items that cannot be received are dropped before receivers are searched.
			_grabbedObjects.RemoveAll((IGrabbable g) => !g.Receivable);
			if (boundingSphere.IsValid && _grabbedObjects.Count > 0)
			{
				float3 center = boundingSphere.center;
				// Search radius scales the holder's bounds; e.g. bounds radius 0.2 with the
				// default 1.5 gives 0.3.
				float releaseRadius = boundingSphere.radius * ReleaseCheckRadius;
				if (!supressEvents)
				{
					// Receivers in this world take items first and remove them from
					// _grabbedObjects, so only leftovers go on to userspace.
					InformOfReleasedObjects(_grabbedObjects, World, center, releaseRadius);
				}
				if (_grabbedObjects.Count > 0 && World != Userspace.UserspaceWorld && Userspace.UserspaceWorld != null)
				{
					List<IGrabbable> grabbableList = Pool.BorrowList<IGrabbable>();
					grabbableList.AddRange(_grabbedObjects);
					// Converts the search centre and radius into userspace coordinates before
					// querying there.
					center = WorldManager.TransferPoint(center, World, Userspace.UserspaceWorld);
					releaseRadius = WorldManager.TransferScale(releaseRadius, World, Userspace.UserspaceWorld);
					if (!supressEvents)
					{
						// The userspace copy of the list is used inside a callback run on that
						// world, after this method has cleared _grabbedObjects.
						Userspace.UserspaceWorld.RunSynchronously(delegate
						{
							InformOfReleasedObjects(grabbableList, Userspace.UserspaceWorld, center, releaseRadius);
							Pool.Return(ref grabbableList);
						});
					}
				}
			}
			_grabbedObjects.Clear();
		}
		if (holderSlot != null)
		{
			// Undoes any scaling applied to the holder while items were held.
			holderSlot.LocalScale = float3.One;
		}
		_scaleReference.Target = null;
	}

	public void Release(IGrabbable grabbable, bool supressEvents = false)
	{
		grabbable.Release(this, supressEvents);
		_grabbedObjects.Remove(grabbable);
	}

	private void InformOfReleasedObjects(List<IGrabbable> objects, World world, float3 point, float radius)
	{
		HashSet<IGrabbableReceiver> receivers = Pool.BorrowHashSet<IGrabbableReceiver>();
		// Skips the physics query when the point or radius is non-finite or the radius is 100000
		// or more.
		if (!float.IsNaN(radius) && !float.IsInfinity(radius) && !point.IsInfinity && !point.IsNaN && radius < 100000f)
		{
			List<ICollider> colliders = Pool.BorrowList<ICollider>();
			world.Physics.SphereOverlap(in point, radius, colliders);
			foreach (ICollider item in colliders)
			{
				// Only enabled receivers on active slots qualify; the set keeps each receiver once
				// even if several colliders hit it.
				if (item != null && item.Slot.GetComponentInParents<IGrabbableReceiver>() is IGrabbableReceiver { Enabled: not false, Slot.IsActive: not false } grabbableReceiver)
				{
					receivers.Add(grabbableReceiver);
				}
			}
			Pool.Return(ref colliders);
		}
		if (receivers.Count > 0)
		{
			HashSet<IGrabbable> received = Pool.BorrowHashSet<IGrabbable>();
			foreach (IGrabbable @object in objects)
			{
				float nearestDistance = float.MaxValue;
				IGrabbableReceiver nearestReceiver = null;
				foreach (IGrabbableReceiver receiver in receivers)
				{
					// A receiver returning null declines the item; otherwise the smallest distance
					// wins.
					if (receiver.GetReceiveDistance(@object, this) is float receiveDistance && receiveDistance < nearestDistance)
					{
						nearestDistance = receiveDistance;
						nearestReceiver = receiver;
					}
				}
				if (nearestReceiver != null)
				{
					nearestReceiver.Receive(@object, this);
					received.Add(@object);
				}
			}
			// Received items are removed from the caller's list, which the caller relies on for
			// the next stage.
			objects.RemoveAll((IGrabbable g) => received.Contains(g));
			Pool.Return(ref received);
		}
		Pool.Return(ref receivers);
	}

	public void DestroyGrabbed(bool preserveAssets = true)
	{
		CleanupGrabbed();
		World.BeginUndoBatch("Undo.DestroyGrabbed".AsLocaleKey());
		List<IGrabbable> grabbableList = Pool.BorrowList<IGrabbable>();
		try
		{
			foreach (IGrabbable grabbedObject in _grabbedObjects)
			{
				// Items protected by a destroy block stay held and are put back into the list
				// afterwards.
				if (ItemHasInteractionBlock<IDestroyBlock>(grabbedObject.Slot))
				{
					grabbableList.Add(grabbedObject);
					continue;
				}
				grabbedObject.Release(this);
				Slot root = GrabbableGetDestroyRoot(grabbedObject.Slot);
				IObjectRoot objectRoot = GrabbableGetComponentInParents<IObjectRoot>(grabbedObject.Slot);
				// An object root lying below the destroy root narrows destruction to that object
				// root.
				if (objectRoot != null && objectRoot.Slot.IsChildOf(root, includeSelf: false))
				{
					root = objectRoot.Slot;
				}
				if (preserveAssets)
				{
					root.UndoableDestroyPreservingAssets();
				}
				else
				{
					root.UndoableDestroy();
				}
			}
			_grabbedObjects.Clear();
			foreach (IGrabbable item in grabbableList)
			{
				_grabbedObjects.Add(item);
			}
		}
		catch (Exception ex)
		{
			// Errors are logged so the undo batch and pooled list are still closed and returned.
			Debug.Error("Exception destroying grabbed objects:\n" + ex, true);
		}
		Pool.Return(ref grabbableList);
		World.EndUndoBatch();
	}

	private Slot GrabbableGetDestroyRoot(Slot root)
	{
		Slot destroyRoot = GrabbableGetComponentInParents<IDestroyRoot>(root, (IDestroyRoot r) => r.Enabled)?.Slot;
		if (destroyRoot == null)
		{
			destroyRoot = root;
		}
		return destroyRoot;
	}

	public T GrabbableGetComponentInParents<T>(Slot root, Predicate<T> filter = null, bool excludeDisabled = false) where T : class
	{
		// Stops the upward search at a slot holding a Grabber under an active user root, so
		// lookups never climb into a user's avatar.
		if (root.ActiveUserRoot != null && root.GetComponent<Grabber>() != null)
		{
			return null;
		}
		T component = root.GetComponent(filter, excludeDisabled);
		if (component != null)
		{
			return component;
		}
		// The world root slot is never searched.
		if (!root.Parent.IsRootSlot)
		{
			return GrabbableGetComponentInParents(root.Parent, filter, excludeDisabled);
		}
		return null;
	}

	public bool IsHoldingInteractionBlock<T>(bool excludeDisabled = true) where T : class, IInteractionBlock
	{
		foreach (IGrabbable grabbedObject in GrabbedObjects)
		{
			if (ItemHasInteractionBlock<T>(grabbedObject.Slot, excludeDisabled))
			{
				return true;
			}
		}
		return false;
	}

	public bool ItemHasInteractionBlock<T>(Slot itemRoot, bool excludeDisabled = true) where T : class, IInteractionBlock
	{
		return GrabbableGetComponentInParents<T>(itemRoot, null, excludeDisabled) != null;
	}

	public IGrabbable FindGrabbableInParents(Slot slot, Predicate<IGrabbable> filter)
	{
		if (slot.IsRootSlot)
		{
			return null;
		}
		// A grab block on any slot along the path hides it and everything above it.
		if (slot.GetComponent<IGrabBlock>(null, excludeDisabled: true) != null)
		{
			return null;
		}
		// Accepts an item this grabber can take or one that is merely scalable, provided the
		// optional filter agrees.
		IGrabbable component = slot.GetComponent((IGrabbable g) => (g.CanGrab(this) || g.Scalable) && (filter?.Invoke(g) ?? true), excludeDisabled: true);
		if (component != null)
		{
			return component;
		}
		// A search block lets its own slot match but stops the climb past it.
		if (slot.Parent.IsRootSlot || slot.GetComponent<SearchBlock>(null, excludeDisabled: true) != null)
		{
			return null;
		}
		return FindGrabbableInParents(slot.Parent, filter);
	}

	protected override void OnDestroy()
	{
		Release();
		UnregisterKey();
	}

	protected override void OnDispose()
	{
		// Release touches the world, so it is skipped once the world is disposed.
		if (!World.IsDisposed)
		{
			Release();
		}
		UnregisterKey();
		_grabbedObjects.Clear();
		_grabbedObjects = null;
		_localExternallyHeldItem = null;
		_localExternallyHeldItemParent = null;
		base.OnDispose();
	}
}
