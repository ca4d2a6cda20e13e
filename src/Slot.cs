using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A node of a world's hierarchy: it has a parent, children, a local transform (position,
/// rotation and scale relative to its parent) and components. Children are kept from the parent
/// references, so the hierarchy follows what is synchronized.
/// </summary>
public class Slot : ContainerWorker<Component>, IWorldElement, IChangeable
{
	[NonPersistent]
	public readonly SyncRef<Slot> ParentReference;

	public readonly Sync<string> Name_Field;

	public readonly Sync<string> Tag_Field;

	public readonly Sync<bool> ActiveSelf_Field;

	public readonly Sync<bool> Persistent_Field;

	public readonly Sync<float3> Position_Field;

	public readonly Sync<floatQ> Rotation_Field;

	public readonly Sync<float3> Scale_Field;

	public readonly Sync<long> OrderOffset_Field;

	private readonly List<Slot> children = new List<Slot>();

	private Slot currentParent;

	private bool transformDirty = true;

	private float4x4 cachedLocalToGlobal;

	public bool IsRootSlot { get; private set; }

	public bool IsDestroyed { get; private set; }

	public override bool IsRemoved => IsDestroyed || base.IsRemoved;

	public event SlotChildEvent ChildAdded;

	public event SlotChildEvent ChildRemoved;

	public event SlotEvent ParentChanged;

	public event SlotEvent ActiveChanged;

	public event SlotEvent WorldTransformChanged;

	public event SlotEvent ChildrenOrderInvalidated;

	public Slot(bool isRootSlot = false)
	{
		IsRootSlot = isRootSlot;
	}

	/// <summary>
	/// Sets the slot up in the world; the world calls this when the slot enters its slot bag.
	/// </summary>
	internal void Initialize(World world)
	{
		InitializeWorker(world);
		InitializeComponentBag();
		Name_Field.Value = "Slot";
		ActiveSelf_Field.Value = true;
		Persistent_Field.Value = true;
		Rotation_Field.Value = floatQ.Identity;
		Scale_Field.Value = float3.One;
		EndInitializationStageForMembers();
		ParentReference.OnTargetChange += ParentReferenceChanged;
	}

	/// <summary>
	/// Raised when any of the slot's own members changed.
	/// </summary>
	public event Action<IChangeable> Changed;

	protected override void SyncMemberChanged(IChangeable member)
	{
		Changed?.Invoke(this);
		if (member == Position_Field || member == Rotation_Field || member == Scale_Field)
		{
			MarkMoved(member == Scale_Field);
			MarkTransformDirty();
		}
		else if (member == ActiveSelf_Field)
		{
			ActiveStateChanged();
		}
		else if (member == OrderOffset_Field)
		{
			currentParent?.SortChildren();
		}
	}

	public new Slot Parent
	{
		get
		{
			return currentParent;
		}
		set
		{
			SetParent(value, keepGlobalTransform: false);
		}
	}

	IWorldElement IWorldElement.Parent => (IWorldElement)currentParent ?? World;

	string IWorldElement.Name => Name_Field.Value;

	public new string Name
	{
		get
		{
			return Name_Field.Value;
		}
		set
		{
			Name_Field.Value = value;
		}
	}

	public string Tag
	{
		get
		{
			return Tag_Field.Value;
		}
		set
		{
			Tag_Field.Value = value;
		}
	}

	public bool ActiveSelf
	{
		get
		{
			return ActiveSelf_Field.Value;
		}
		set
		{
			ActiveSelf_Field.Value = value;
		}
	}

	/// <summary>
	/// Active when it and all its parents are.
	/// </summary>
	public bool IsActive => ActiveSelf && (currentParent?.IsActive ?? true);

	public bool PersistentSelf
	{
		get
		{
			return Persistent_Field.Value;
		}
		set
		{
			Persistent_Field.Value = value;
		}
	}

	/// <summary>
	/// Saved when it and all its parents are persistent.
	/// </summary>
	public override bool IsPersistent => PersistentSelf && (currentParent?.IsPersistent ?? true);

	public long OrderOffset
	{
		get
		{
			return OrderOffset_Field.Value;
		}
		set
		{
			OrderOffset_Field.Value = value;
		}
	}

	public IReadOnlyList<Slot> Children => children;

	public int ChildrenCount => children.Count;

	public Slot this[int childIndex] => children[childIndex];

	public int ChildIndex => currentParent?.children.IndexOf(this) ?? -1;

	public int HierachyDepth => currentParent == null ? 0 : currentParent.HierachyDepth + 1;

	/// <summary>
	/// The user root this slot is under, if any.
	/// </summary>
	public UserRoot ActiveUserRoot => GetComponentInParents<UserRoot>();

	public User ActiveUser => ActiveUserRoot?.ActiveUser;

	public bool IsUnderLocalUser => ActiveUser != null && ActiveUser == World.LocalUser;

	private void ParentReferenceChanged(SyncRef<Slot> reference)
	{
		Slot newParent = reference.Target;
		if (newParent == currentParent)
		{
			return;
		}
		Slot oldParent = currentParent;
		oldParent?.RemoveChild(this);
		currentParent = newParent;
		newParent?.AddChild(this);
		MarkMoved(scaleChanged: true);
		MarkTransformDirty();
		ParentChanged?.Invoke(this);
		if ((oldParent?.ActiveUserRoot != newParent?.ActiveUserRoot) && GetComponent<UserRoot>() == null)
		{
			NotifyActiveUserRootChanged();
		}
		if ((oldParent?.IsActive ?? true) != (newParent?.IsActive ?? true))
		{
			ActiveStateChanged();
		}
	}

	private void AddChild(Slot child)
	{
		children.Add(child);
		SortChildren();
		ChildAdded?.Invoke(this, child);
	}

	private void RemoveChild(Slot child)
	{
		if (children.Remove(child))
		{
			ChildRemoved?.Invoke(this, child);
		}
	}

	/// <summary>
	/// Keeps children ordered by their order offset, and otherwise in the order they were added.
	/// </summary>
	private void SortChildren()
	{
		bool sorted = true;
		for (int i = 1; i < children.Count; i++)
		{
			if (children[i - 1].OrderOffset > children[i].OrderOffset)
			{
				sorted = false;
				break;
			}
		}
		if (sorted)
		{
			return;
		}
		List<Slot> stable = new List<Slot>(children);
		children.Clear();
		children.AddRange(System.Linq.Enumerable.OrderBy(stable, (Slot s) => s.OrderOffset));
		ChildrenOrderInvalidated?.Invoke(this);
	}

	/// <summary>
	/// Moves the slot under another parent (the root slot when null), keeping where it is in the
	/// world unless asked not to. A slot can't go under itself or its own children.
	/// </summary>
	public void SetParent(Slot newParent, bool keepGlobalTransform = true)
	{
		if (IsRootSlot)
		{
			throw new InvalidOperationException("The root slot can't be moved");
		}
		newParent ??= World.RootSlot;
		if (newParent == this || newParent.IsChildOf(this))
		{
			throw new ArgumentException($"Cannot parent {this} under {newParent}, it would form a loop");
		}
		if (newParent.World != World)
		{
			throw new ArgumentException("Cannot parent a slot under a slot of another world");
		}
		float3 position = GlobalPosition;
		floatQ rotation = GlobalRotation;
		float3 scale = GlobalScale;
		ParentReference.Target = newParent;
		if (keepGlobalTransform)
		{
			GlobalPosition = position;
			GlobalRotation = rotation;
			GlobalScale = scale;
		}
	}

	public bool IsChildOf(Slot slot, bool includeSelf = false)
	{
		if (includeSelf && slot == this)
		{
			return true;
		}
		for (Slot parent = currentParent; parent != null; parent = parent.currentParent)
		{
			if (parent == slot)
			{
				return true;
			}
		}
		return false;
	}

	public Slot AddSlot(string name = "Slot", bool persistent = true)
	{
		return AddSlot(name, persistent, local: IsLocalElement);
	}

	/// <summary>
	/// Adds a child that exists only on this machine.
	/// </summary>
	public Slot AddLocalSlot(string name = "Slot", bool persistent = false)
	{
		return AddSlot(name, persistent, local: true);
	}

	private Slot AddSlot(string name, bool persistent, bool local)
	{
		Slot slot = World.CreateSlot(isRoot: false, local);
		slot.Name = name;
		slot.PersistentSelf = persistent;
		slot.ParentReference.Target = this;
		return slot;
	}

	public Slot FindChild(string name)
	{
		foreach (Slot child in children)
		{
			if (child.Name == name)
			{
				return child;
			}
		}
		return null;
	}

	/// <summary>
	/// Depth-first search through the descendants, to the given depth (-1: all).
	/// </summary>
	public Slot FindChild(Predicate<Slot> filter, int maxDepth = -1)
	{
		foreach (Slot child in children)
		{
			if (filter(child))
			{
				return child;
			}
		}
		if (maxDepth == 0)
		{
			return null;
		}
		foreach (Slot child in children)
		{
			Slot found = child.FindChild(filter, maxDepth - 1);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public Slot FindChildOrAdd(string name, bool persistent = true)
	{
		return FindChild(name) ?? AddSlot(name, persistent);
	}

	public void ForeachChild(Action<Slot> action, bool includeSelf = false)
	{
		if (includeSelf)
		{
			action(this);
		}
		foreach (Slot child in new List<Slot>(children))
		{
			child.ForeachChild(action, includeSelf: true);
		}
	}

	public T GetComponentInParents<T>(Predicate<T> filter = null, bool includeSelf = true, bool excludeDisabled = false) where T : class
	{
		for (Slot slot = includeSelf ? this : currentParent; slot != null; slot = slot.currentParent)
		{
			T component = slot.GetComponent(filter, excludeDisabled);
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	public T GetComponentInChildren<T>(Predicate<T> filter = null, bool includeLocal = false, bool excludeDisabled = false) where T : class
	{
		T component = GetComponent(filter, excludeDisabled);
		if (component != null)
		{
			return component;
		}
		foreach (Slot child in children)
		{
			if (!includeLocal && child.IsLocalElement && !IsLocalElement)
			{
				continue;
			}
			component = child.GetComponentInChildren(filter, includeLocal, excludeDisabled);
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	public List<T> GetComponentsInChildren<T>(Predicate<T> filter = null, bool includeLocal = false, bool excludeDisabled = false) where T : class
	{
		List<T> list = new List<T>();
		GetComponentsInChildren(list, filter, includeLocal, excludeDisabled);
		return list;
	}

	public void GetComponentsInChildren<T>(List<T> results, Predicate<T> filter = null, bool includeLocal = false, bool excludeDisabled = false) where T : class
	{
		GetComponents(results, filter, excludeDisabled);
		foreach (Slot child in children)
		{
			if (includeLocal || !child.IsLocalElement || IsLocalElement)
			{
				child.GetComponentsInChildren(results, filter, includeLocal, excludeDisabled);
			}
		}
	}

	public void ForeachComponentInChildren<T>(Action<T> callback, bool includeLocal = false, bool cacheItems = false) where T : class
	{
		foreach (T component in GetComponentsInChildren<T>(null, includeLocal))
		{
			callback(component);
		}
	}

	public float3 LocalPosition
	{
		get
		{
			return Position_Field.Value;
		}
		set
		{
			Position_Field.Value = value;
		}
	}

	public floatQ LocalRotation
	{
		get
		{
			return Rotation_Field.Value;
		}
		set
		{
			Rotation_Field.Value = value;
		}
	}

	public float3 LocalScale
	{
		get
		{
			return Scale_Field.Value;
		}
		set
		{
			Scale_Field.Value = value;
		}
	}

	/// <summary>
	/// The local transform as a matrix: translation, rotation and scale relative to the parent.
	/// </summary>
	public float4x4 TRS => float4x4.Transform(LocalPosition, LocalRotation, LocalScale);

	public float4x4 LocalToGlobal
	{
		get
		{
			if (transformDirty)
			{
				cachedLocalToGlobal = currentParent == null ? TRS : currentParent.LocalToGlobal * TRS;
				transformDirty = false;
			}
			return cachedLocalToGlobal;
		}
	}

	public float4x4 GlobalToLocal => LocalToGlobal.Inverse;

	private void MarkTransformDirty()
	{
		transformDirty = true;
		WorldTransformChanged?.Invoke(this);
		foreach (Slot child in children)
		{
			child.MarkTransformDirty();
		}
	}

	public float3 GlobalPosition
	{
		get
		{
			return currentParent == null ? LocalPosition : currentParent.LocalPointToGlobal(LocalPosition);
		}
		set
		{
			LocalPosition = currentParent == null ? value : currentParent.GlobalPointToLocal(value);
		}
	}

	public floatQ GlobalRotation
	{
		get
		{
			return currentParent == null ? LocalRotation : currentParent.GlobalRotation * LocalRotation;
		}
		set
		{
			LocalRotation = currentParent == null ? value : currentParent.GlobalRotation.Inverted * value;
		}
	}

	/// <summary>
	/// The scale along the slot's own axes in world space (shear from rotated, unevenly scaled
	/// parents is left out).
	/// </summary>
	public float3 GlobalScale
	{
		get
		{
			return currentParent == null ? LocalScale : currentParent.GlobalScale * LocalScale;
		}
		set
		{
			LocalScale = currentParent == null ? value : value / currentParent.GlobalScale;
		}
	}

	public float3 Forward
	{
		get
		{
			return GlobalRotation * float3.Forward;
		}
		set
		{
			GlobalRotation = floatQ.LookRotation(value, Up);
		}
	}

	public float3 Up => GlobalRotation * float3.Up;

	public float3 Right => GlobalRotation * float3.Right;

	public float3 Backward => GlobalRotation * float3.Backward;

	public float3 LocalPointToGlobal(in float3 point)
	{
		return LocalToGlobal.TransformPoint(point);
	}

	public float3 GlobalPointToLocal(in float3 point)
	{
		return GlobalToLocal.TransformPoint(point);
	}

	public float3 LocalDirectionToGlobal(in float3 direction)
	{
		return GlobalRotation * direction;
	}

	public float3 GlobalDirectionToLocal(in float3 direction)
	{
		return GlobalRotation.Inverted * direction;
	}

	/// <summary>
	/// Vectors are rotated and scaled, unlike directions.
	/// </summary>
	public float3 LocalVectorToGlobal(in float3 vector)
	{
		return LocalToGlobal.TransformDirection(vector);
	}

	public float3 GlobalVectorToLocal(in float3 vector)
	{
		return GlobalToLocal.TransformDirection(vector);
	}

	public floatQ LocalRotationToGlobal(in floatQ rotation)
	{
		return GlobalRotation * rotation;
	}

	public floatQ GlobalRotationToLocal(in floatQ rotation)
	{
		return GlobalRotation.Inverted * rotation;
	}

	public float3 LocalScaleToGlobal(in float3 scale)
	{
		return GlobalScale * scale;
	}

	public float3 GlobalScaleToLocal(in float3 scale)
	{
		return scale / GlobalScale;
	}

	public float LocalScaleToGlobal(float scale)
	{
		return LocalToGlobal.TransformScale(scale);
	}

	public float GlobalScaleToLocal(float scale)
	{
		return GlobalToLocal.TransformScale(scale);
	}

	/// <summary>
	/// From this slot's space to another slot's (the world's when null).
	/// </summary>
	public float3 LocalPointToSpace(in float3 point, Slot space)
	{
		float3 global = LocalPointToGlobal(point);
		return space == null ? global : space.GlobalPointToLocal(global);
	}

	public float3 SpacePointToLocal(in float3 point, Slot space)
	{
		return GlobalPointToLocal(space == null ? point : space.LocalPointToGlobal(point));
	}

	public floatQ LocalRotationToSpace(in floatQ rotation, Slot space)
	{
		floatQ global = LocalRotationToGlobal(rotation);
		return space == null ? global : space.GlobalRotationToLocal(global);
	}

	public floatQ SpaceRotationToLocal(in floatQ rotation, Slot space)
	{
		return GlobalRotationToLocal(space == null ? rotation : space.LocalRotationToGlobal(rotation));
	}

	public float3 LocalScaleToSpace(in float3 scale, Slot space)
	{
		float3 global = LocalScaleToGlobal(scale);
		return space == null ? global : space.GlobalScaleToLocal(global);
	}

	public float3 SpaceScaleToLocal(in float3 scale, Slot space)
	{
		return GlobalScaleToLocal(space == null ? scale : space.LocalScaleToGlobal(scale));
	}

	public float3 LocalVectorToSpace(in float3 vector, Slot space)
	{
		float3 global = LocalVectorToGlobal(vector);
		return space == null ? global : space.GlobalVectorToLocal(global);
	}

	public float4x4 GetLocalToSpaceMatrix(Slot space)
	{
		return space == null ? LocalToGlobal : space.GlobalToLocal * LocalToGlobal;
	}

	public void CopyTransform(Slot source)
	{
		GlobalPosition = source.GlobalPosition;
		GlobalRotation = source.GlobalRotation;
		GlobalScale = source.GlobalScale;
	}

	public void SetIdentityTransform()
	{
		LocalPosition = float3.Zero;
		LocalRotation = floatQ.Identity;
		LocalScale = float3.One;
	}

	private void ActiveStateChanged()
	{
		bool active = IsActive;
		ActiveChanged?.Invoke(this);
		foreach (Component component in new List<Component>(Components))
		{
			component.RunActiveChanged(active);
		}
		foreach (Slot child in new List<Slot>(children))
		{
			if (child.ActiveSelf)
			{
				child.ActiveStateChanged();
			}
		}
	}

	/// <summary>
	/// Raised when the slot's hierarchy is about to be destroyed.
	/// </summary>
	public event Action<Slot> OnPrepareDestroy;

	/// <summary>
	/// Destroys the slot with its children and components. The root slot only loses its
	/// children and components.
	/// </summary>
	public void Destroy(bool sendDestroyingEvent = true)
	{
		if (IsDestroyed)
		{
			return;
		}
		if (sendDestroyingEvent)
		{
			PrepareDestroy();
		}
		DestroyChildren(sendDestroyingEvent: false);
		DestroyComponents();
		if (IsRootSlot && !World.IsDestroyed)
		{
			return;
		}
		IsDestroyed = true;
		currentParent?.RemoveChild(this);
		currentParent = null;
		World.SlotRemoved(this);
		Dispose();
	}

	/// <summary>
	/// Tells the slot, its components and the whole hierarchy under it that they are about to be
	/// destroyed, before anything is.
	/// </summary>
	private void PrepareDestroy()
	{
		OnPrepareDestroy?.Invoke(this);
		ForeachComponent<Component>(delegate(Component component)
		{
			component.RunPrepareDestroy();
		});
		foreach (Slot child in new List<Slot>(children))
		{
			child.PrepareDestroy();
		}
	}

	public void DestroyChildren(bool sendDestroyingEvent = true)
	{
		foreach (Slot child in new List<Slot>(children))
		{
			child.Destroy(sendDestroyingEvent);
		}
	}

	/// <summary>
	/// Saves the slot's members and components, and its persistent children under "Children".
	/// </summary>
	public override DataTreeNode Save(SaveControl control)
	{
		DataTreeDictionary dictionary = (DataTreeDictionary)base.Save(control);
		DataTreeList list = new DataTreeList();
		foreach (Slot child in children)
		{
			if (child.PersistentSelf || control.SaveNonPersistent)
			{
				list.Add(child.Save(control));
			}
		}
		dictionary.Add("Children", list);
		return dictionary;
	}

	/// <summary>
	/// Loads the members and components into this slot and adds the saved children under it.
	/// </summary>
	public override void Load(DataTreeNode node, LoadControl control)
	{
		base.Load(node, control);
		DataTreeList list = ((DataTreeDictionary)node).TryGetList("Children");
		if (list == null)
		{
			return;
		}
		foreach (DataTreeNode child in list.Children)
		{
			AddSlot().Load(child, control);
		}
	}

	/// <summary>
	/// Copies the slot with its children and components under a parent (its own when null).
	/// References inside the copied hierarchy point to the copies; references outside stay.
	/// </summary>
	public Slot Duplicate(Slot duplicateRoot = null, bool keepGlobalTransform = true, DuplicationSettings settings = null)
	{
		Slot parent = duplicateRoot ?? currentParent ?? World.RootSlot;
		ReferenceTranslator saveTranslator = new ReferenceTranslator();
		SaveControl saveControl = new SaveControl(World, this, saveTranslator, null)
		{
			SaveNonPersistent = true
		};
		saveControl.StartSaving();
		DataTreeNode data = Save(saveControl);
		DataTreeList types = new DataTreeList();
		DataTreeDictionary typeVersions = new DataTreeDictionary();
		saveControl.StoreTypeData(types, typeVersions);
		saveControl.FinishSave();
		LoadControl loadControl = new LoadControl(World, new ReferenceTranslator(), default(VersionNumber), null);
		loadControl.LoadTypeData(types, typeVersions);
		Slot copy = parent.AddSlot(Name);
		copy.Load(data, loadControl);
		foreach (KeyValuePair<Guid, List<ISyncRef>> request in loadControl.ReferenceTranslator.GetUnresolvedRequests())
		{
			if (saveTranslator.Global2Local.TryGetValue(request.Key, out var original))
			{
				foreach (ISyncRef reference in request.Value)
				{
					reference.Value = original;
				}
			}
		}
		loadControl.ReferenceTranslator.ClearRequests();
		loadControl.FinishLoad();
		if (keepGlobalTransform)
		{
			copy.CopyTransform(this);
		}
		else
		{
			copy.LocalPosition = LocalPosition;
			copy.LocalRotation = LocalRotation;
			copy.LocalScale = LocalScale;
		}
		settings?.RegisterCopy(this, copy);
		copy.ForeachComponentInChildren(delegate(Component c)
		{
			c.RunDuplicate();
		}, includeLocal: true);
		return copy;
	}

	/// <summary>
	/// Copies a component of this slot onto this slot, with its member values.
	/// </summary>
	public Component DuplicateComponent(Component source)
	{
		Component copy = AttachComponent(source.GetType(), runOnAttachBehavior: false);
		copy.CopyValues(source);
		copy.RunDuplicate();
		return copy;
	}

	/// <summary>
	/// Raised on the slot and the slots under it when the user root they are under changed.
	/// </summary>
	public event SlotEvent ActiveUserRootChanged;

	/// <summary>
	/// Tells the slot and the slots under it (but those under a user root of their own) that the
	/// user root they are under changed.
	/// </summary>
	internal void NotifyActiveUserRootChanged()
	{
		ActiveUserRootChanged?.Invoke(this);
		foreach (Slot child in new List<Slot>(children))
		{
			if (child.GetComponent<UserRoot>() == null)
			{
				child.NotifyActiveUserRootChanged();
			}
		}
	}

	protected override void OnComponentAdded(Component component)
	{
		World.RaiseComponentAdded(component);
	}

	/// <summary>
	/// The handlers that hear of this slot moving; the moved-hierarchy managers set them up.
	/// </summary>
	internal SlotMovedEventManagers movedHandlers;

	private bool movedDirty;

	private void MarkMoved(bool scaleChanged)
	{
		if (!movedDirty || scaleChanged)
		{
			movedDirty = true;
			movedHandlers?.MarkMoved(scaleChanged);
		}
	}

	/// <summary>
	/// The move of the slot was handled; the next one is told again.
	/// </summary>
	public void ClearTransformDirty()
	{
		movedDirty = false;
	}

	public Slot GetChildAt(int index)
	{
		return children[index];
	}

	/// <summary>
	/// The slot's children with the tag.
	/// </summary>
	public IEnumerable<Slot> GetChildrenWithTag(string tag)
	{
		foreach (Slot child in children)
		{
			if (child.Tag == tag)
			{
				yield return child;
			}
		}
	}

	/// <summary>
	/// The first slot of the name anywhere under this one, nearer ones first.
	/// </summary>
	public Slot FindChildInHierarchy(string name)
	{
		Queue<Slot> queue = new Queue<Slot>(children);
		while (queue.Count > 0)
		{
			Slot slot = queue.Dequeue();
			if (slot.Name == name)
			{
				return slot;
			}
			foreach (Slot child in slot.children)
			{
				queue.Enqueue(child);
			}
		}
		return null;
	}

	/// <summary>
	/// Moves the slot's children under the new parent, keeping where they are.
	/// </summary>
	public void ReparentChildren(Slot newParent, bool keepGlobalTransform = true)
	{
		foreach (Slot child in new List<Slot>(children))
		{
			child.SetParent(newParent, keepGlobalTransform);
		}
	}

	/// <summary>
	/// Adds the slot and the slots under it (the active ones, unless asked for all) to the set.
	/// </summary>
	public void GenerateHierarchy(HashSet<Slot> hierarchy, bool includeInactive = true)
	{
		if (!includeInactive && !ActiveSelf)
		{
			return;
		}
		hierarchy.Add(this);
		foreach (Slot child in children)
		{
			child.GenerateHierarchy(hierarchy, includeInactive);
		}
	}

	/// <summary>
	/// The first component of type T here or in the parents, else in the children.
	/// </summary>
	public T GetComponentInParentsOrChildren<T>(Predicate<T> filter = null, bool excludeDisabled = false) where T : class
	{
		return GetComponentInParents(filter, includeSelf: true, excludeDisabled) ?? GetComponentInChildren(filter, includeLocal: false, excludeDisabled);
	}

	/// <summary>
	/// The first component of type T here or in the children, else in the parents.
	/// </summary>
	public T GetComponentInChildrenOrParents<T>(Predicate<T> filter = null, bool excludeDisabled = false) where T : class
	{
		return GetComponentInChildren(filter, includeLocal: false, excludeDisabled) ?? GetComponentInParents(filter, includeSelf: true, excludeDisabled);
	}

	/// <summary>
	/// The nearest component of type T up the hierarchy, not looking past a slot that blocks the
	/// search (one with a component of the type the filter refuses: the nearest such component ends
	/// the search).
	/// </summary>
	public T GetComponentInParentsUntilBlock<T>(Predicate<T> filter = null) where T : class
	{
		for (Slot slot = this; slot != null; slot = slot.currentParent)
		{
			T component = slot.GetComponent<T>();
			if (component != null)
			{
				return filter == null || filter(component) ? component : null;
			}
		}
		return null;
	}

	public List<T> GetComponentsInParents<T>(Predicate<T> filter = null, bool includeSelf = true) where T : class
	{
		List<T> list = new List<T>();
		for (Slot slot = includeSelf ? this : currentParent; slot != null; slot = slot.currentParent)
		{
			slot.GetComponents(list, filter);
		}
		return list;
	}

	public void ForeachComponentInParents<T>(Action<T> action, bool includeSelf = true) where T : class
	{
		foreach (T component in GetComponentsInParents<T>(null, includeSelf))
		{
			action(component);
		}
	}

	/// <summary>
	/// The slot's component of type T, attached when it has none; extra ones are removed.
	/// </summary>
	public T EnsureSingleComponent<T>() where T : Component, new()
	{
		return EnsureSingleComponent<T>(out _, out _);
	}

	/// <summary>
	/// As <see cref="EnsureSingleComponent{T}()"/>; exists tells whether one was there, aggregate
	/// whether there were several.
	/// </summary>
	public T EnsureSingleComponent<T>(out bool exists, out bool aggregate) where T : Component, new()
	{
		List<T> components = GetComponents<T>();
		exists = components.Count > 0;
		aggregate = components.Count > 1;
		if (!exists)
		{
			return AttachComponent<T>();
		}
		for (int i = 1; i < components.Count; i++)
		{
			components[i].Destroy();
		}
		return components[0];
	}

	/// <summary>
	/// Attaches a copy of the component (of any slot) to this slot, with its member values.
	/// </summary>
	public Component CopyComponent(Component source)
	{
		Component copy = AttachComponent(source.GetType(), runOnAttachBehavior: false);
		copy.CopyValues(source);
		return copy;
	}

	/// <summary>
	/// Copies the components onto this slot together, so references among them point to the
	/// copies; the copies are added to the list when given.
	/// </summary>
	public List<Component> DuplicateComponents(List<Component> components, bool breakExternalReferences = false, List<Component> duplicates = null)
	{
		duplicates = duplicates ?? new List<Component>();
		Dictionary<IWorldElement, IWorldElement> map = new Dictionary<IWorldElement, IWorldElement>();
		int first = duplicates.Count;
		foreach (Component component in components)
		{
			Component copy = AttachComponent(component.GetType(), runOnAttachBehavior: false);
			map.Add(component, copy);
			duplicates.Add(copy);
		}
		for (int i = 0; i < components.Count; i++)
		{
			Component source = components[i];
			Component copy = duplicates[first + i];
			copy.CopyValues(source, delegate(ISyncMember from, ISyncMember to)
			{
				to.CopyValues(from);
			}, allowTypeMismatch: false);
			copy.ForeachSyncMember(delegate(ISyncRef reference)
			{
				IWorldElement target = reference.Target;
				if (target == null)
				{
					return;
				}
				if (map.TryGetValue(target, out IWorldElement mapped) || (target is ISyncMember member && TryMapMember(member, map, out mapped)))
				{
					reference.TrySet(mapped);
				}
				else if (breakExternalReferences)
				{
					reference.Target = null;
				}
			});
			copy.RunDuplicate();
		}
		return duplicates;
	}

	/// <summary>
	/// A member of a copied component maps to the member of the same name of its copy.
	/// </summary>
	private static bool TryMapMember(ISyncMember member, Dictionary<IWorldElement, IWorldElement> map, out IWorldElement mapped)
	{
		mapped = null;
		Worker owner = member.FindNearestParent<Worker>();
		if (owner == null || !map.TryGetValue(owner, out IWorldElement copy) || !(member.Parent is Worker) || member.Name == null)
		{
			return false;
		}
		mapped = ((Worker)copy).GetSyncMember(member.Name);
		return mapped != null;
	}

	/// <summary>
	/// Turns a direction in the space's coordinates into this slot's.
	/// </summary>
	public float3 SpaceDirectionToLocal(in float3 direction, Slot space)
	{
		return GlobalDirectionToLocal(space == null ? direction : space.LocalDirectionToGlobal(in direction));
	}

	public override string ToString()
	{
		return $"Slot {Name} ({ReferenceID})";
	}
}
