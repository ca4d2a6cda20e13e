using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// A node of a world's hierarchy: it has a parent, children, a local transform (position,
/// rotation and scale relative to its parent) and components. Children are kept from the parent
/// references, so the hierarchy follows what is synchronized.
/// </summary>
public partial class Slot : ContainerWorker<Component>, IWorldElement, IChangeable, IDestroyable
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

	/// <summary>
	/// The child of the name, or a new one; with keepOrder a new one is ordered after all the
	/// children there are, whatever their order offsets.
	/// </summary>
	public Slot FindChildOrAdd(string name, bool persistent = true, bool keepOrder = false)
	{
		Slot child = FindChild(name);
		if (child != null)
		{
			return child;
		}
		long last = 0;
		foreach (Slot existing in children)
		{
			last = Math.Max(last, existing.OrderOffset);
		}
		child = AddSlot(name, persistent);
		if (keepOrder && children.Count > 1)
		{
			child.OrderOffset = last + 1;
		}
		return child;
	}

	/// <summary>
	/// Runs the callback on the slot's components of type T (disabled ones only when included and
	/// not excluded) until one returns false; true when none did.
	/// </summary>
	public bool ForeachComponent<T>(Func<T, bool> callback, bool includeDisabled = true, bool excludeDisabled = false) where T : class
	{
		foreach (T component in GetComponents<T>())
		{
			bool enabled = !(component is IComponentBase c) || c.Enabled;
			if (!enabled && (!includeDisabled || excludeDisabled))
			{
				continue;
			}
			if (!callback(component))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Runs the callback on the components of type T in the hierarchy until one returns false;
	/// true when none did.
	/// </summary>
	public bool ForeachComponentInChildren<T>(Func<T, bool> callback, bool includeLocal = false, bool excludeDisabled = false) where T : class
	{
		foreach (T component in GetComponentsInChildren<T>(null, includeLocal, excludeDisabled))
		{
			if (!callback(component))
			{
				return false;
			}
		}
		return true;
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

	public T GetComponentInParents<T>(Predicate<T> filter = null, bool includeSelf = true, bool excludeDisabled = false, bool includeInactive = true) where T : class
	{
		for (Slot slot = includeSelf ? this : currentParent; slot != null; slot = slot.currentParent)
		{
			if (!includeInactive && !slot.IsActive)
			{
				continue;
			}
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

	/// <summary>
	/// The components of type T here and in the children; without includeInactive, inactive
	/// slots and what is under them are skipped.
	/// </summary>
	public List<T> GetComponentsInChildren<T>(Predicate<T> filter = null, bool includeLocal = false, bool excludeDisabled = false, bool includeInactive = true) where T : class
	{
		List<T> list = new List<T>();
		GetComponentsInChildren(list, filter, includeLocal, excludeDisabled, includeInactive);
		return list;
	}

	public void GetComponentsInChildren<T>(List<T> results, Predicate<T> filter = null, bool includeLocal = false, bool excludeDisabled = false, bool includeInactive = true) where T : class
	{
		if (!includeInactive && !IsActive)
		{
			return;
		}
		GetComponents(results, filter, excludeDisabled);
		foreach (Slot child in children)
		{
			if (includeLocal || !child.IsLocalElement || IsLocalElement)
			{
				child.GetComponentsInChildren(results, filter, includeLocal, excludeDisabled, includeInactive);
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
	public float4x4 TRS
	{
		get => float4x4.Transform(LocalPosition, LocalRotation, LocalScale);
		set
		{
			LocalPosition = value.DecomposedPosition;
			LocalRotation = value.DecomposedRotation;
			LocalScale = value.DecomposedScale;
		}
	}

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

	public float3 Down => GlobalRotation * float3.Down;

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
		DestroyComponents();
		DestroyChildren(sendDestroyingEvent: false);
		if (IsRootSlot && !World.IsDestroyed)
		{
			return;
		}
		IsDestroyed = true;
		currentParent?.RemoveChild(this);
		currentParent = null;
		World.SlotRemoved(this);
		Destroyed?.Invoke(this);
		Dispose();
	}

	/// <summary>
	/// Raised when the slot was destroyed.
	/// </summary>
	public event Action<IDestroyable> Destroyed;

	public void Destroy()
	{
		Destroy(sendDestroyingEvent: true);
	}

	/// <summary>
	/// Destroys the slot, and then its parents up to (not including) the given slot that are left
	/// with no children and no components.
	/// </summary>
	public void Destroy(Slot relativeTo, bool sendDestroyingEvent = true)
	{
		Slot parent = currentParent;
		Destroy(sendDestroyingEvent);
		while (parent != null && parent != relativeTo && !parent.IsRootSlot && parent.ChildrenCount == 0 && parent.ComponentCount == 0 && parent.IsChildOf(relativeTo))
		{
			Slot next = parent.currentParent;
			parent.Destroy(sendDestroyingEvent);
			parent = next;
		}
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

	/// <summary>
	/// Destroys the children the filter takes (all without one), keeping the assets others still
	/// use when asked to; local children of a non-local slot only with includeLocal.
	/// </summary>
	public void DestroyChildren(bool preserveAssets = false, bool sendDestroyingEvent = true, bool includeLocal = true, Predicate<Slot> filter = null)
	{
		foreach (Slot child in new List<Slot>(children))
		{
			if ((filter != null && !filter(child)) || (!includeLocal && child.IsLocalElement && !IsLocalElement))
			{
				continue;
			}
			if (preserveAssets)
			{
				child.DestroyPreservingAssets(null, sendDestroyingEvent);
			}
			else
			{
				child.Destroy(sendDestroyingEvent);
			}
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
					// The copy goes under the parent asked for, not back under the original's.
					reference.Value = reference == copy.ParentReference ? parent.ReferenceID : original;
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
		if (settings?.ComponentFilter != null)
		{
			// The copies of the components the filter refuses go before any copy runs its duplicate code.
			foreach (Component refused in copy.GetComponentsInChildren((Component c) => !settings.ComponentFilter(c), includeLocal: true))
			{
				refused.Destroy();
			}
		}
		copy.ForeachComponentInChildren(delegate(Component c)
		{
			c.RunDuplicate();
		}, includeLocal: true);
		return copy;
	}

	/// <summary>
	/// Copies a component of this slot onto this slot, with its member values.
	/// </summary>
	public T DuplicateComponent<T>(T source) where T : Component
	{
		return (T)DuplicateComponent((Component)source);
	}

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

	private int renderableCount;

	/// <summary>
	/// The slot's transform in the renderer's transform list; -1 while it has none. The world's
	/// render transform manager gives and takes it.
	/// </summary>
	public int RenderTransformIndex { get; internal set; } = -1;

	public bool IsRenderTransformAllocated => RenderTransformIndex >= 0;

	/// <summary>
	/// Whether something on the slot is rendered, so its transform goes to the renderer.
	/// </summary>
	public bool IsRenderable => renderableCount > 0 && !IsDestroyed;

	/// <summary>
	/// Raised when the slot starts or stops having something rendered on it.
	/// </summary>
	public event SlotEvent RenderableChanged;

	/// <summary>
	/// A renderable on the slot came; the first makes the slot renderable.
	/// </summary>
	public void IncrementRenderable()
	{
		if (renderableCount++ == 0)
		{
			RenderableChanged?.Invoke(this);
		}
	}

	public void DecrementRenderable()
	{
		if (renderableCount > 0 && --renderableCount == 0)
		{
			RenderableChanged?.Invoke(this);
		}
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
	/// Saves the slot's hierarchy as an object that can be spawned elsewhere: the slot under
	/// "Object", and (unless all are broken) the components outside it that it references under
	/// "Assets", asset providers only when so asked; with the engine version and type tables.
	/// </summary>
	public SavedGraph SaveObject(DependencyHandling dependencyHandling)
	{
		SaveControl control = new SaveControl(World, this, new ReferenceTranslator());
		control.StartSaving();
		DataTreeDictionary root = new DataTreeDictionary();
		root.Add("VersionNumber", Engine.VersionNumber);
		root.Add("FeatureFlags", control.StoreFeatureFlags(Engine));
		root.Add("Object", Save(control));
		DataTreeList assets = new DataTreeList();
		if (dependencyHandling != DependencyHandling.BreakAll)
		{
			foreach (Component dependency in GetExternalDependencies(dependencyHandling == DependencyHandling.CollectAssets))
			{
				assets.Add(WorkerSaveLoad.SaveWorker(dependency, control));
			}
		}
		root.Add("Assets", assets);
		DataTreeList types = new DataTreeList();
		DataTreeDictionary typeVersions = new DataTreeDictionary();
		control.StoreTypeData(types, typeVersions);
		root.Add("Types", types);
		root.Add("TypeVersions", typeVersions);
		control.FinishSave();
		return new SavedGraph(root);
	}

	/// <summary>
	/// The components outside the hierarchy its components reference (asset providers alone when
	/// asked).
	/// </summary>
	private List<Component> GetExternalDependencies(bool assetsOnly)
	{
		List<Component> dependencies = new List<Component>();
		List<IWorldElement> referenced = new List<IWorldElement>();
		ForeachComponentInChildren(delegate(Component component)
		{
			component.GetReferencedObjects(referenced, assetsOnly);
		}, includeLocal: true);
		foreach (IWorldElement element in referenced)
		{
			Component component = element as Component ?? element.FindNearestParent<Component>();
			if (component != null && !component.Slot.IsChildOf(this, includeSelf: true) && !dependencies.Contains(component) && (!assetsOnly || component is IAssetProvider))
			{
				dependencies.Add(component);
			}
		}
		return dependencies;
	}

	/// <summary>
	/// Collects the elements the element depends on (the components outside its hierarchy it
	/// references) into the collection.
	/// </summary>
	public void CollectDependencies(IWorldElement root, in DependencyCollection dependencies)
	{
		List<IWorldElement> referenced = new List<IWorldElement>();
		bool assetOnly = dependencies.assetOnly;
		bool persistentOnly = !dependencies.saveNonPersistent;
		if (root is Slot slot)
		{
			dependencies.AddDependencySlot(slot);
			slot.ForeachComponentInChildren(delegate(Component component)
			{
				component.GetReferencedObjects(referenced, assetOnly, persistentOnly);
			}, includeLocal: true);
		}
		else if (root is Worker worker)
		{
			dependencies.AddElement(worker);
			worker.GetReferencedObjects(referenced, dependencies.assetOnly, !dependencies.saveNonPersistent);
		}
		foreach (IWorldElement element in referenced)
		{
			Component component = element as Component ?? element.FindNearestParent<Component>();
			if (component != null && !dependencies.IsInRootHierarchy(component) && !dependencies.IsInDependencyHierarchy(component.Slot) && dependencies.AddElement(component))
			{
				CollectDependencies(component, in dependencies);
			}
		}
	}

	/// <summary>
	/// Loads a saved object (<see cref="SaveObject"/>) into this slot: its data, components and
	/// children, and the assets it came with on the assets slot (a child "Assets" slot when none).
	/// The slot keeps its parent (unless told not to) and, when told, its own transform; the type
	/// filter leaves out the components whose type it refuses.
	/// </summary>
	public void LoadObject(DataTreeDictionary node, IRecord record = null, Slot assetsSlot = null, bool keepTransform = false, bool keepParent = true, Predicate<Type> typeFilter = null)
	{
		LoadControl control = new LoadControl(World, new ReferenceTranslator(), default(VersionNumber), record, typeFilter);
		control.TryLoadVersion(node);
		control.LoadTypeData(node.TryGetList("Types"), node.TryGetDictionary("TypeVersions"));
		DataTreeDictionary featureFlags = node.TryGetDictionary("FeatureFlags");
		if (featureFlags != null)
		{
			control.LoadFeatureFlags(featureFlags);
		}
		control.InitializeLoaders();
		control.SetLoadRoot(this);
		Slot parent = Parent;
		float3 position = LocalPosition;
		floatQ rotation = LocalRotation;
		float3 scale = LocalScale;
		DataTreeList assets = node.TryGetList("Assets");
		if (assets != null && assets.Count > 0)
		{
			assetsSlot ??= AddSlot("Assets");
			foreach (DataTreeNode asset in assets)
			{
				WorkerSaveLoad.WorkerData data = WorkerSaveLoad.ExtractWorker(asset, control);
				if (data.IsValid && typeof(Component).IsAssignableFrom(data.workerType))
				{
					assetsSlot.AttachComponent(data.workerType, runOnAttachBehavior: false).Load(data.loadNode, control);
				}
			}
		}
		Load(node["Object"], control);
		if (keepParent && Parent != parent)
		{
			SetParent(parent, keepGlobalTransform: false);
		}
		if (keepTransform)
		{
			LocalPosition = position;
			LocalRotation = rotation;
			LocalScale = scale;
		}
		control.FinishLoad();
	}

	/// <summary>
	/// Gathers the saved object at the URL and loads it into this slot (as <see cref="LoadObject"/>);
	/// false when it can't be had or read.
	/// </summary>
	public async Task<bool> LoadObjectAsync(Uri url, IRecord record = null, Slot assetsSlot = null, bool keepTransform = false, bool keepParent = true, Predicate<Type> typeFilter = null)
	{
		if (url == null)
		{
			return false;
		}
		string path = await Engine.AssetManager.GatherAssetFile(url).ConfigureAwait(continueOnCapturedContext: false);
		if (path == null)
		{
			return false;
		}
		DataTreeDictionary node;
		try
		{
			node = DataTreeConverter.Load(path, url);
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception loading object {url}:\n{ex}");
			return false;
		}
		TaskCompletionSource<bool> loaded = new TaskCompletionSource<bool>();
		World.RunSynchronously(delegate
		{
			if (IsDestroyed)
			{
				loaded.TrySetResult(false);
				return;
			}
			try
			{
				LoadObject(node, record, assetsSlot, keepTransform, keepParent, typeFilter);
				loaded.TrySetResult(true);
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception loading object {url} into {this}:\n{ex}");
				loaded.TrySetResult(false);
			}
		});
		return await loaded.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// Destroys the slot, first copying the asset providers in it that things outside it still use
	/// to the target (the world's assets slot when none), so those keep working.
	/// </summary>
	public void DestroyPreservingAssets(Slot assetsTarget = null, bool sendDestroyingEvents = true)
	{
		List<Component> providers = GetComponentsInChildren((Component c) => c is IAssetProvider, includeLocal: true);
		HashSet<Component> inside = new HashSet<Component>(providers);
		Dictionary<IWorldElement, IWorldElement> replacements = new Dictionary<IWorldElement, IWorldElement>();
		foreach (Component provider in providers)
		{
			if (!IsReferencedFromOutside(provider))
			{
				continue;
			}
			Slot target = (assetsTarget ?? World.AssetsSlot).AddSlot(provider.Slot.Name);
			Component copy = target.CopyComponent(provider);
			replacements.Add(provider, copy);
		}
		if (replacements.Count > 0)
		{
			World.ReplaceReferenceTargets(replacements, replaceLocalRoot: true);
		}
		Destroy(sendDestroyingEvents);
	}

	private bool IsReferencedFromOutside(Component component)
	{
		foreach (KeyValuePair<RefID, IWorldElement> pair in World.ReferenceController.AllObjects)
		{
			if (pair.Value is ISyncRef reference && reference.Target == component && !(reference.FindNearestParent<Slot>()?.IsChildOf(this, includeSelf: true) ?? false))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Turns a uniform scale in the space's coordinates into this slot's.
	/// </summary>
	public float SpaceScaleToLocal(float scale, Slot space)
	{
		return GlobalScaleToLocal(space == null ? scale : space.LocalScaleToGlobal(scale));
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
