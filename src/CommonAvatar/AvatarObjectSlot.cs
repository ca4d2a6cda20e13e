using System;
using System.Collections;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// A body node of a user (head, hands, controllers, trackers, the view or the root) that one avatar
/// object of the same node can be equipped onto. The equipped object follows this slot's pose,
/// passed through the pose filters, and the object components under it are told of every equip and
/// dequip.
/// </summary>
[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarObjectSlot : UserRootComponent
{
	/// <summary>
	/// The pose filters of an object slot, run in ascending priority; filters of equal priority run
	/// in the order they were added. The list is local to each machine and is not saved.
	/// </summary>
	public class PoseFilters : IEnumerable<IAvatarPoseFilter>
	{
		private readonly List<(IAvatarPoseFilter filter, int priority)> _filters = new List<(IAvatarPoseFilter, int)>();

		public int Count => _filters.Count;

		public void Add(IAvatarPoseFilter filter, int priority)
		{
			int index = _filters.Count;
			while (index > 0 && _filters[index - 1].priority > priority)
			{
				index--;
			}
			_filters.Insert(index, (filter, priority));
		}

		/// <summary>
		/// Removes one registration of the filter; false when it wasn't registered.
		/// </summary>
		public bool Remove(IAvatarPoseFilter filter)
		{
			int index = _filters.FindIndex((ValueTuple<IAvatarPoseFilter, int> f) => f.Item1 == filter);
			if (index < 0)
			{
				return false;
			}
			_filters.RemoveAt(index);
			return true;
		}

		public IEnumerator<IAvatarPoseFilter> GetEnumerator()
		{
			foreach ((IAvatarPoseFilter filter, int _) in _filters)
			{
				yield return filter;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public readonly Sync<BodyNode> Node;

	/// <summary>
	/// The device behind this node is tracked right now.
	/// </summary>
	public readonly Sync<bool> IsTracking;

	/// <summary>
	/// The device behind this node is in use.
	/// </summary>
	public readonly Sync<bool> IsActive;

	/// <summary>
	/// The pose comes from a simulation (no real device), e.g. a hand guessed from the head.
	/// </summary>
	public readonly Sync<bool> IsSimulated;

	/// <summary>
	/// The equipped object. This reference holds the object's link, which is how the object finds
	/// the slot that equips it.
	/// </summary>
	public readonly LinkRef<IAvatarObject> Equipped;

	public readonly PoseFilters Filters = new PoseFilters();

	private BodyNode _lastNode;

	public bool HasEquipped => Equipped.Target != null;

	protected override void OnAwake()
	{
		base.OnAwake();
		IsTracking.Value = true;
		IsActive.Value = true;
		Node.OnValueChange += Node_OnValueChange;
	}

	protected override void OnStart()
	{
		base.OnStart();
		_lastNode = Node.Value;
		NotifyNodeChanged();
	}

	private void Node_OnValueChange(SyncField<BodyNode> field)
	{
		if (!IsStarted || field.Value == _lastNode)
		{
			return;
		}
		_lastNode = field.Value;
		// An object of the old node can't stay on a slot of another node.
		if (HasEquipped && Equipped.Target.Node != field.Value)
		{
			Dequip();
		}
		NotifyNodeChanged();
	}

	/// <summary>
	/// Tells the avatar manager of the user that this node is there, so that avatars can equip
	/// their parts for nodes that come and go (trackers).
	/// </summary>
	private void NotifyNodeChanged()
	{
		if (Node.Value != BodyNode.NONE)
		{
			Slot.ActiveUserRoot?.GetRegisteredComponent<AvatarManager>()?.NotifyObjectSlotNodeChanged(Node.Value, this);
		}
	}

	/// <summary>
	/// Gets this slot ready to take the object: false when the object is of another node. Whatever
	/// is equipped now is dequipped (and added to the dequipped set), then the object's components
	/// get OnPreEquip.
	/// </summary>
	public bool PreEquip(IAvatarObject avatarObject, HashSet<IAvatarObject> dequippedObjects = null)
	{
		if (avatarObject == null || avatarObject.Node != Node.Value)
		{
			return false;
		}
		if (Equipped.Target != avatarObject)
		{
			Dequip(dequippedObjects);
		}
		ForeachObjectComponent(avatarObject.Slot, delegate(IAvatarObjectComponent c)
		{
			c.OnPreEquip(this);
		});
		return true;
	}

	/// <summary>
	/// Equips the object: what was equipped before is dequipped, the object takes this slot and its
	/// components get OnEquip.
	/// </summary>
	public void Equip(IAvatarObject avatarObject)
	{
		if (avatarObject == null)
		{
			throw new ArgumentNullException(nameof(avatarObject));
		}
		if (Equipped.Target == avatarObject)
		{
			return;
		}
		Dequip();
		// An object still held by another slot is released from it first.
		avatarObject.EquippingSlot?.Dequip();
		Equipped.Target = avatarObject;
		avatarObject.Equip(this);
		ForeachObjectComponent(avatarObject.Slot, delegate(IAvatarObjectComponent c)
		{
			c.OnEquip(this);
		});
	}

	public void Dequip()
	{
		Dequip(null);
	}

	/// <summary>
	/// Dequips the equipped object, if any: its components get OnDequip, then the object lets go of
	/// this slot. The object is added to the given set.
	/// </summary>
	public void Dequip(HashSet<IAvatarObject> dequippedObjects)
	{
		IAvatarObject avatarObject = Equipped.Target;
		if (avatarObject == null)
		{
			return;
		}
		ForeachObjectComponent(avatarObject.Slot, delegate(IAvatarObjectComponent c)
		{
			c.OnDequip(this);
		});
		Equipped.Target = null;
		dequippedObjects?.Add(avatarObject);
		if (!avatarObject.IsDestroyed)
		{
			avatarObject.Dequip();
		}
	}

	/// <summary>
	/// The object slot of another node of the same user, or null.
	/// </summary>
	public AvatarObjectSlot FindSlotForNode(BodyNode node)
	{
		return Slot.ActiveUserRoot?.Slot.FindSlotForNodeInChildren(node);
	}

	/// <summary>
	/// The pose of this node in the given space, passed through the filters. Returns whether the
	/// node is tracked (filters may change that too).
	/// </summary>
	public bool GetFilteredPose(Slot space, out float3 position, out floatQ rotation)
	{
		position = Slot.LocalPointToSpace(float3.Zero, space);
		rotation = Slot.LocalRotationToSpace(floatQ.Identity, space);
		bool isTracking = IsTracking.Value;
		foreach (IAvatarPoseFilter filter in Filters)
		{
			if (filter != null && !filter.IsDestroyed && filter.Enabled)
			{
				filter.ProcessPose(this, space, ref position, ref rotation, ref isTracking);
			}
		}
		return isTracking;
	}

	protected override void OnDispose()
	{
		if (Equipped.Target != null && !Equipped.Target.IsDestroyed && !World.IsDestroyed)
		{
			Dequip();
		}
		base.OnDispose();
	}

	/// <summary>
	/// Calls the action on every object component of an avatar object: those on its slot and below,
	/// except under slots that hold an avatar object of their own (their own object slot calls
	/// those).
	/// </summary>
	public static void ForeachObjectComponent(Slot root, Action<IAvatarObjectComponent> action)
	{
		if (root == null)
		{
			return;
		}
		List<IAvatarObjectComponent> objectComponents = Pool.BorrowList<IAvatarObjectComponent>();
		CollectObjectComponents(root, objectComponents, isRoot: true);
		try
		{
			foreach (IAvatarObjectComponent component in objectComponents)
			{
				if (!component.IsDestroyed)
				{
					action(component);
				}
			}
		}
		finally
		{
			Pool.Return(ref objectComponents);
		}
	}

	private static void CollectObjectComponents(Slot slot, List<IAvatarObjectComponent> list, bool isRoot)
	{
		if (!isRoot && slot.GetComponent<IAvatarObject>() != null)
		{
			return;
		}
		slot.ForeachComponent(delegate(IAvatarObjectComponent c)
		{
			list.Add(c);
		});
		for (int i = 0; i < slot.ChildrenCount; i++)
		{
			CollectObjectComponents(slot[i], list, isRoot: false);
		}
	}
}
