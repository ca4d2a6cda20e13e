/*
 * Equips avatar objects found under a target slot into the body-node object slots registered on
 * the user root, and manages the badges and name tags around the avatar. Equip gathers the
 * equippable objects and sorts them by priority. It matches each one to the first remaining object
 * slot whose PreEquip accepts it and dequips whatever mutually exclusive nodes demand. It then
 * equips the pairs, moves objects and groups under this slot, and asks the empty-slot handler to
 * fill what is left. Groups equipped together are recorded in _objectGroups, so replacing one
 * member also dequips the rest and returns the group to its recorded original parent. Badge
 * templates live under a dedicated child slot, and both badge and name tag refreshes bump
 * _updateVersion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarManager : UserRootComponent
{
	// Records an AvatarGroup equipped as a unit together with its avatar objects, so
	// TryRemoveGroup can find the whole group from any single member.
	public class EquippedGroup : SyncObject
	{
		public readonly SyncRef<AvatarGroup> Group;

		public readonly SyncRefList<IAvatarObject> Objects;
	}

	// Holds an object slot together with the object its PreEquip accepted, so the real Equip calls
	// can wait until all matching and dequipping are done.
	private struct EquipPair
	{
		public AvatarObjectSlot objectSlot;

		public IAvatarObject avatarObject;

		public EquipPair(AvatarObjectSlot objectSlot, IAvatarObject avatarObject)
		{
			this.objectSlot = objectSlot;
			this.avatarObject = avatarObject;
		}
	}

	// Equip adds one entry per equipped group, TryRemoveGroup removes the entry of a replaced
	// group, and ClearEquipped empties the list.
	protected readonly SyncList<EquippedGroup> _objectGroups;

	// Holds at most one anchor: SetAnchor refuses a second one and ClearAnchor only releases the
	// active one.
	protected readonly LinkRef<AvatarAnchor> _currentAnchor;

	public readonly Sync<bool> AutoAddNameBadge;

	public readonly Sync<bool> AutoAddIconBadge;

	public readonly Sync<bool> AutoAddLiveIndicator;

	public readonly SyncRef<IEmptyAvatarSlotHandler> EmptySlotHandler;

	public readonly Sync<float> DefaultScale;

	public readonly Sync<string> NameTagText;

	public readonly Sync<string> NameTagPronouns;

	public readonly Sync<colorX> NameTagColor;

	public readonly Sync<colorX> NameTagOutline;

	public readonly Sync<colorX> NameTagBackground;

	protected readonly SyncRef<Slot> _badgeTemplates;

	// Equip creates this badge and its two siblings below only when no custom badge of that kind
	// exists, and it destroys them once one does.
	protected readonly SyncRef<Slot> _autoNameBadge;

	protected readonly SyncRef<Slot> _autoIconBadge;

	protected readonly SyncRef<Slot> _autoLiveIndicator;

	// Incremented after every UpdateNameTags and UpdateBadges, so observers can detect a refresh
	// by comparing versions.
	protected readonly Sync<int> _updateVersion;

	// Shared by all tasks started in one FillEmptySlots pass. It is replaced on each pass and
	// cancelled by any Equip that is not itself a fill.
	private CancellationTokenSource _fillSlotCancellationSource;

	// The last seen LocalUser.IsPresent value. OnCommonUpdate compares against it and refreshes
	// the name tags when presence flips.
	private bool _lastPresent;

	// Set while an UpdateBadges run is queued, so adding several templates in one pass queues only
	// one run.
	private bool _updateBadgeScheduled;

	// While the fill loop runs, a nested FillEmptySlots call returns at once. The finally block
	// clears the flag even on early return.
	private bool _isFillingEmptySlots;

	public Slot BadgeTemplates => _badgeTemplates.Target;

	public Slot AutomaticNameBadge => _autoNameBadge.Target;

	public Slot AutomaticIconBadge => _autoIconBadge.Target;

	public Slot AutomaticLiveBadge => _autoLiveIndicator.Target;

	public int UpdateVersion => _updateVersion;

	// Each Equip call overwrites this with its isManualEquip argument, and Execute passes true.
	public bool IsEquippingManually { get; private set; }

	public static void CollectAllBadgeRoots(IEnumerable<User> users, ICollection<Slot> roots)
	{
		CollectAllBadgeRoots(users, delegate(Slot root)
		{
			roots.Add(root);
		});
	}

	// For each user with a root, reports the three automatic badges and a live local nameplate
	// when the user has an AvatarManager. It then, with or without a manager, reports the nearest
	// Slot above each nameplate visibility driver's Visible target. Nothing is deduplicated, so
	// one slot can be reported twice.
	public static void CollectAllBadgeRoots(IEnumerable<User> users, Action<Slot> onRootFound)
	{
		foreach (User user in users)
		{
			if (user.Root != null)
			{
				AvatarManager avatarManager = user.Root.GetRegisteredComponent<AvatarManager>();
				if (avatarManager != null)
				{
					Slot nameBadge = avatarManager?.AutomaticNameBadge;
					Slot iconBadge = avatarManager?.AutomaticIconBadge;
					Slot liveBadge = avatarManager?.AutomaticLiveBadge;
					if (nameBadge != null)
					{
						onRootFound(nameBadge);
					}
					if (iconBadge != null)
					{
						onRootFound(iconBadge);
					}
					if (liveBadge != null)
					{
						onRootFound(liveBadge);
					}
					Slot localNameplate = user.Root?.LocalNameplate;
					if (localNameplate != null && !localNameplate.IsRemoved)
					{
						onRootFound(localNameplate);
					}
				}
				// Runs even when the user has no AvatarManager.
				user.Root.Slot.ForeachComponentInChildren(delegate(AvatarNameplateVisibilityDriver d)
				{
					Slot badgeRoot = d.Visible.Target?.FindNearestParent<Slot>();
					if (badgeRoot != null)
					{
						onRootFound(badgeRoot);
					}
				}, true);
			}
		}
	}

	// Calls UpdateTags with this manager on every AvatarNameTagAssigner under this slot, then
	// bumps the version.
	public void UpdateNameTags()
	{
		Slot.ForeachComponentInChildren(delegate(AvatarNameTagAssigner a)
		{
			a.UpdateTags(this);
		});
		_updateVersion.Value++;
	}

	// Builds a quad with an unlit material textured from icon, defaulting to Alpha blend and a
	// white tint, with the texture capped at maxSize. AddBadgeTemplate then renames the quad's
	// slot if needed, moves it under the templates and deactivates it. The model is returned so
	// callers can adjust it.
	public AttachedModel<QuadMesh, UnlitMaterial> AddIconBadge(Uri icon, string name = null, BlendMode? blendMode = null, colorX? tint = null, TextureFilterMode filterMode = TextureFilterMode.Bilinear, int? maxSize = 128)
	{
		Slot slot = Slot.AddSlot(name ?? "Icon");
		AttachedModel<QuadMesh, UnlitMaterial> attachedModel = slot.AttachMesh<QuadMesh, UnlitMaterial>(false);
		StaticTexture2D staticTexture2D = slot.AttachTexture(icon, true, false, false, false, TextureWrapMode.Repeat);
		staticTexture2D.WrapMode = TextureWrapMode.Clamp;
		staticTexture2D.FilterMode.Value = filterMode;
		staticTexture2D.MaxSize.Value = maxSize;
		attachedModel.material.Texture.Target = staticTexture2D;
		attachedModel.material.BlendMode.Value = blendMode ?? BlendMode.Alpha;
		attachedModel.material.TintColor.Value = tint ?? colorX.White;
		AddBadgeTemplate(slot);
		return attachedModel;
	}

	public void AddSpacingBadge(string name)
	{
		Slot slot = Slot.AddSlot(name ?? "Spacing");
		AddBadgeTemplate(slot);
	}

	// Runs as a task. If the load succeeds, it removes components outside an allow-list, caps
	// texture sizes, normalizes the model's placement and registers the outer slot as a template.
	// A model with no usable bounds is destroyed instead.
	public void AddModelBadge(Uri uri, string name = null)
	{
		StartTask(async delegate
		{
			Slot slot = Slot.AddSlot(name ?? "Model");
			HiddenLayer layer = slot.AttachComponent<HiddenLayer>();
			Slot modelParent = slot.AddSlot("Model");
			if (await modelParent.LoadObjectAsync(uri))
			{
				// Allows static textures, meshes, shaders, mesh renderers, spinners, wigglers,
				// panners and any MaterialProvider subtype. Every other component is queued for
				// destruction.
				Predicate<Type> isAllowedType = delegate(Type type)
				{
					if (type == typeof(StaticTexture2D) || type == typeof(StaticMesh) || type == typeof(StaticShader) || type == typeof(MeshRenderer))
					{
						return true;
					}
					if (type == typeof(Spinner) || type == typeof(Wiggler))
					{
						return true;
					}
					if (type == typeof(Panner1D) || type == typeof(Panner2D) || type == typeof(Panner3D) || type == typeof(Panner4D))
					{
						return true;
					}
					return typeof(MaterialProvider).IsAssignableFrom(type);
				};
				// Queued objects are destroyed only after the template is registered and one
				// update has passed.
				HashSet<IDestroyable> toDestroy = new HashSet<IDestroyable>();
				foreach (Component component in modelParent.GetComponentsInChildren<Component>())
				{
					if (!isAllowedType(component.GetType()))
					{
						toDestroy.Add(component);
						continue;
					}
					// For each kept component, every referenced StaticTexture2D is capped at 128,
					// and every referenced ProceduralTexture is queued for destruction.
					component.ForeachRegisteredSyncMember(delegate(ISyncRef r)
					{
						if (r.Target is StaticTexture2D staticTexture2D)
						{
							staticTexture2D.MaxSize.Value = 128;
						}
						else if (r.Target is ProceduralTexture item)
						{
							toDestroy.Add(item);
						}
					});
				}
				List<IBounded> boundedComponents = modelParent.GetComponentsInChildren<IBounded>().Where((IBounded b) => b.HasBoundingBox && b.IsBoundingBoxAvailable)
					.ToList();
				// If no component reports an available bounding box, no template is added.
				if (boundedComponents.Count == 0)
				{
					slot.Destroy();
					return;
				}
				float3 min = boundedComponents[0].GetBoundingBoxInSpace(modelParent).min;
				float3 max = boundedComponents[0].GetBoundingBoxInSpace(modelParent).max;
				foreach (IBounded bounded in boundedComponents)
				{
					min = MathX.Min(min, bounded.GetBoundingBoxInSpace(modelParent).min);
					max = MathX.Max(max, bounded.GetBoundingBoxInSpace(modelParent).max);
				}
				// The union box is taken in modelParent space. For min (-1,0,-1) and max (1,4,1)
				// the center is (0,2,0), the position becomes (0,-2,0), and the scale becomes 1/4
				// because the largest extent is 4.
				float3 @float = (min + max) / 2f;
				modelParent.LocalPosition = -@float;
				modelParent.LocalScale = float3.One / MathX.MaxComponent(max - min);
				AddBadgeTemplate(slot);
				await default(NextUpdate);
				foreach (IDestroyable item in toDestroy)
				{
					item.Destroy();
				}
			}
		});
	}

	// Makes the name unique among existing templates by appending a number. If "Icon" and
	// "Icon(2)" both exist, the first check yields "Icon(2)" and the second yields "Icon(3)". It
	// then reparents and deactivates the template and queues one UpdateBadges unless one is
	// already pending.
	public void AddBadgeTemplate(Slot template)
	{
		string name = template.Name;
		int nextNumber = 2;
		while (_badgeTemplates.Target.FindChild(template.Name) != null)
		{
			int number = nextNumber++;
			template.Name = name + "(" + number.ToString() + ")";
		}
		template.Parent = _badgeTemplates.Target;
		template.ActiveSelf = false;
		if (!_updateBadgeScheduled)
		{
			_updateBadgeScheduled = true;
			RunSynchronously(UpdateBadges);
		}
	}

	public void UpdateBadges()
	{
		// The flag is cleared first, so templates added from here on queue a fresh run.
		_updateBadgeScheduled = false;
		Slot.GetComponentsInChildren<AvatarBadgeManager>().ForEach(delegate(AvatarBadgeManager b)
		{
			b.UpdateBadges(this);
		});
		_updateVersion.Value++;
	}

	public string TouchActionName => "Equip Avatar";

	protected override void OnAwake()
	{
		base.OnAwake();
		DefaultScale.Value = 1f;
		AutoAddNameBadge.Value = true;
		AutoAddIconBadge.Value = true;
		AutoAddLiveIndicator.Value = true;
		NameTagColor.Value = colorX.White;
		NameTagOutline.Value = colorX.Black;
	}

	// Adds the Root body-node object slot on this slot and creates the container that
	// AddBadgeTemplate parents templates into.
	protected override void OnAttach()
	{
		Slot.AttachComponent<AvatarObjectSlot>().Node.Value = BodyNode.Root;
		_badgeTemplates.Target = Slot.AddSlot("Badge Templates");
	}

	// True when the object itself is equipped. Otherwise the answer comes from a traversal of the
	// avatar objects under its nearest AvatarGroup, and an object with no group gives false.
	public bool IsGroupEquipped(IAvatarObject avatarObject)
	{
		if (avatarObject.IsEquipped)
		{
			return true;
		}
		AvatarGroup avatarGroup = avatarObject.Slot.GetComponentInParents<AvatarGroup>();
		if (avatarGroup != null)
		{
			return !avatarGroup.Slot.ForeachComponentInChildren<IAvatarObject>((IAvatarObject o) => !o.IsEquipped);
		}
		return false;
	}

	// Rejects the object in any of these cases: it is equipped or group-equipped, it already sits
	// under an active user root, this manager is outside a user root, or its permissions deny the
	// active user.
	public bool CanEquip(IAvatarObject avatarObject)
	{
		if (IsGroupEquipped(avatarObject))
		{
			return false;
		}
		if (avatarObject.Slot.ActiveUserRoot != null)
		{
			return false;
		}
		if (Slot.ActiveUserRoot == null)
		{
			return false;
		}
		if (!Permissions.Check(avatarObject, (AvatarObjectPermissions p) => p.CanEquip(avatarObject, Slot.ActiveUserRoot.ActiveUser)))
		{
			return false;
		}
		return true;
	}

	public void Execute(Slot touchedSlot, Slot touchingSlot)
	{
		Slot objectRoot = touchedSlot.GetObjectRoot();
		Equip(objectRoot, isManualEquip: true);
	}

	// Records each equipped object's slot before calling Dequip. It then destroys every recorded
	// group slot and clears the records, and finally destroys the recorded object slots.
	public void ClearEquipped()
	{
		List<Slot> equippedSlots = new List<Slot>();
		foreach (AvatarObjectSlot objectSlot in Slot.ActiveUserRoot.GetRegisteredComponents<AvatarObjectSlot>())
		{
			if (objectSlot.HasEquipped)
			{
				equippedSlots.Add(objectSlot.Equipped.Target.Slot);
				objectSlot.Dequip();
			}
		}
		foreach (EquippedGroup objectGroup in _objectGroups)
		{
			objectGroup.Group.Target?.Slot.Destroy();
		}
		_objectGroups.Clear();
		foreach (Slot equippedSlot in equippedSlots)
		{
			equippedSlot.Destroy();
		}
	}

	// Handles only the first recorded group containing obj. It dequips the other members into
	// dequippedObjects and moves the group back to its original parent if the group sits under
	// this manager. The break matters because the list is changed while being enumerated.
	private void TryRemoveGroup(IAvatarObject obj, HashSet<IAvatarObject> dequippedObjects)
	{
		if (obj == null)
		{
			return;
		}
		foreach (EquippedGroup objectGroup in _objectGroups)
		{
			if (!objectGroup.Objects.Contains(obj))
			{
				continue;
			}
			foreach (IAvatarObject groupMember in objectGroup.Objects)
			{
				if (groupMember != obj)
				{
					AvatarObjectSlot equippingSlot = groupMember.EquippingSlot;
					if (equippingSlot != null)
					{
						equippingSlot.Dequip(dequippedObjects);
					}
				}
			}
			if (objectGroup.Group.Target.Slot.IsChildOf(Slot))
			{
				objectGroup.Group.Target.Slot.Parent = objectGroup.Group.Target.OriginalParent.Target;
			}
			_objectGroups.Remove(objectGroup);
			break;
		}
	}

	// Returns false with no changes when an enabled AvatarEquipBlock is under the target, this
	// manager is not under a user root, or the protection traversal refuses. Otherwise it returns
	// true, even if nothing matched.
	public bool Equip(Slot target, bool isManualEquip = false, bool forceDestroyOld = false, bool isFillingEmptySlot = false)
	{
		if (target.GetComponentInChildren<AvatarEquipBlock>((AvatarEquipBlock b) => b.Enabled) != null)
		{
			return false;
		}
		if (Slot.ActiveUserRoot == null)
		{
			UniLog.Warning("Trying to equip avatar on an AvatarManager that's not under user root.\n" + this.ParentHierarchyToString());
			return false;
		}
		// Every SimpleAvatarProtection under the target is asked whether the active user may use
		// it, and the traversal's result gates the whole equip.
		if (!target.ForeachComponentInChildren((SimpleAvatarProtection p) => p.CanUse(Slot.ActiveUser)))
		{
			return false;
		}
		// A normal equip cancels pending fill tasks through their shared token, while fill equips
		// leave them running.
		if (!isFillingEmptySlot && _fillSlotCancellationSource != null)
		{
			_fillSlotCancellationSource.Cancel();
			_fillSlotCancellationSource.Dispose();
			_fillSlotCancellationSource = null;
		}
		IsEquippingManually = isManualEquip;
		HashSet<BodyNode> bodyNodes = new HashSet<BodyNode>();
		List<IAvatarObject> avatarObjects = target.GetComponentsInChildren<IAvatarObject>((IAvatarObject o) => CanEquip(o));
		// Using bodyNodes.Add as the filter keeps only the first registered slot per body node.
		// With two Head slots, only the first becomes a candidate.
		List<AvatarObjectSlot> freeSlots = Slot.ActiveUserRoot.GetRegisteredComponents((AvatarObjectSlot s) => bodyNodes.Add(s.Node.Value));
		Dictionary<AvatarGroup, List<IAvatarObject>> groupedObjects = new Dictionary<AvatarGroup, List<IAvatarObject>>();
		List<IAvatarObject> ungroupedObjects = new List<IAvatarObject>();
		List<EquipPair> equipPairs = new List<EquipPair>();
		HashSet<IAvatarObject> dequippedObjects = new HashSet<IAvatarObject>();
		// Sorts by EquipOrderPriority in descending order, so priorities 0, 5, 2 are tried as 5,
		// 2, 0 and higher values claim slots first.
		avatarObjects.Sort((IAvatarObject a, IAvatarObject b) => -a.EquipOrderPriority.CompareTo(b.EquipOrderPriority));
		foreach (IAvatarObject avatarObject in avatarObjects)
		{
			foreach (AvatarObjectSlot freeSlot in freeSlots)
			{
				IAvatarObject previouslyEquipped = freeSlot.Equipped.Target;
				AvatarGroup avatarGroup = avatarObject.Slot.GetComponentInParents<AvatarGroup>();
				// The accepted slot leaves freeSlots, so each slot takes at most one object. Any
				// group of the slot's previous occupant is dismantled. The break that follows
				// stops enumerating the changed list.
				if (freeSlot.PreEquip(avatarObject, dequippedObjects))
				{
					equipPairs.Add(new EquipPair(freeSlot, avatarObject));
					TryRemoveGroup(previouslyEquipped, dequippedObjects);
					freeSlots.Remove(freeSlot);
					if (avatarGroup != null)
					{
						if (!groupedObjects.TryGetValue(avatarGroup, out var groupObjects))
						{
							groupObjects = new List<IAvatarObject>();
							groupedObjects.Add(avatarGroup, groupObjects);
						}
						groupObjects.Add(avatarObject);
					}
					else
					{
						ungroupedObjects.Add(avatarObject);
					}
					break;
				}
			}
		}
		// Nodes declared mutually exclusive by any newly matched object are dequipped, but only
		// from slots that no new object took.
		HashSet<BodyNode> exclusiveNodes = new HashSet<BodyNode>();
		foreach (EquipPair pair in equipPairs)
		{
			foreach (BodyNode mutuallyExclusiveNode in pair.avatarObject.MutuallyExclusiveNodes)
			{
				exclusiveNodes.Add(mutuallyExclusiveNode);
			}
		}
		foreach (BodyNode node in exclusiveNodes)
		{
			freeSlots.FirstOrDefault((AvatarObjectSlot s) => s.Node.Value == node)?.Dequip(dequippedObjects);
		}
		// Dequipped objects still under this manager have their parent cleared. When
		// forceDestroyOld is set, they are also destroyed.
		foreach (IAvatarObject dequippedObject in dequippedObjects)
		{
			if (dequippedObject.Slot.IsChildOf(Slot))
			{
				dequippedObject.Slot.Parent = null;
			}
		}
		if (forceDestroyOld)
		{
			foreach (IAvatarObject dequippedObject in dequippedObjects)
			{
				dequippedObject?.Slot?.Destroy();
			}
		}
		// Equipping happens only after every dequip above has been done.
		foreach (EquipPair pair in equipPairs)
		{
			pair.objectSlot.Equip(pair.avatarObject);
		}
		foreach (KeyValuePair<AvatarGroup, List<IAvatarObject>> groupEntry in groupedObjects)
		{
			EquippedGroup equippedGroup = _objectGroups.Add();
			equippedGroup.Group.Target = groupEntry.Key;
			// Membership is taken from every equippable object under the group, including ones
			// that matched no slot. The group is moved under this manager, and its old parent is
			// stored for TryRemoveGroup.
			foreach (IAvatarObject groupMember in avatarObjects)
			{
				if (groupMember.Slot.GetComponentInParents<AvatarGroup>() == groupEntry.Key)
				{
					equippedGroup.Objects.Add(groupMember);
				}
			}
			if (!groupEntry.Key.Slot.IsChildOf(Slot))
			{
				groupEntry.Key.OriginalParent.Target = groupEntry.Key.Slot.Parent;
				groupEntry.Key.Slot.Parent = Slot;
			}
		}
		foreach (IAvatarObject ungroupedObject in ungroupedObjects)
		{
			if (!ungroupedObject.Slot.IsChildOf(Slot))
			{
				ungroupedObject.Slot.Parent = Slot;
			}
		}
		// Slots left unmatched are offered to the empty-slot handler, unless this call is itself a
		// fill.
		if (!isFillingEmptySlot)
		{
			FillEmptySlots(freeSlots);
		}
		User activeUser = Slot.ActiveUserRoot.ActiveUser;
		// A custom badge counts when it is found under this slot, is not the automatic one and is
		// not under a View pose node; one that counts removes the automatic badge. Otherwise the
		// automatic badge is created once and then kept.
		if (AutoAddNameBadge.Value)
		{
			bool hasCustomNameTag = Slot.GetComponentInChildren<AvatarNameTagAssigner>((AvatarNameTagAssigner a) => a.Slot != _autoNameBadge.Target && !IsUnderView(a.Slot)) != null;
			if (!hasCustomNameTag && _autoNameBadge.Target == null)
			{
				_autoNameBadge.Target = Slot.SetupDefaultNameBadge(activeUser);
				UpdateNameTags();
			}
			if (hasCustomNameTag)
			{
				_autoNameBadge.Target?.Destroy();
			}
		}
		if (AutoAddIconBadge.Value)
		{
			bool hasCustomIconBadge = Slot.GetComponentInChildren<AvatarBadgeManager>((AvatarBadgeManager b) => b.Slot != _autoIconBadge.Target && !IsUnderView(b.Slot)) != null;
			if (!hasCustomIconBadge && _autoIconBadge.Target == null)
			{
				_autoIconBadge.Target = Slot.SetupDefaultIconBadge(activeUser);
				UpdateBadges();
			}
			if (hasCustomIconBadge)
			{
				_autoIconBadge.Target?.Destroy();
			}
		}
		if (AutoAddLiveIndicator.Value)
		{
			bool hasCustomLiveIndicator = Slot.GetComponentInChildren<AvatarLiveIndicator>((AvatarLiveIndicator b) => b.Slot != _autoLiveIndicator.Target && !IsUnderView(b.Slot)) != null;
			if (!hasCustomLiveIndicator && _autoLiveIndicator.Target == null)
			{
				_autoLiveIndicator.Target = Slot.SetupDefaultLiveIndicator(activeUser);
			}
			if (hasCustomLiveIndicator)
			{
				_autoLiveIndicator.Target?.Destroy();
			}
		}
		return true;
	}

	// With a null list, it uses every registered object slot. It replaces the cancellation token
	// and starts one handler task per slot that has nothing equipped. Without a handler, it
	// returns after creating the token.
	public void FillEmptySlots(List<AvatarObjectSlot> slots = null)
	{
		if (_isFillingEmptySlots)
		{
			return;
		}
		if (_fillSlotCancellationSource != null)
		{
			_fillSlotCancellationSource.Cancel();
			_fillSlotCancellationSource.Dispose();
			_fillSlotCancellationSource = null;
		}
		_fillSlotCancellationSource = new CancellationTokenSource();
		try
		{
			CancellationToken token = _fillSlotCancellationSource.Token;
			_isFillingEmptySlots = true;
			if (slots == null)
			{
				slots = Slot.ActiveUserRoot.GetRegisteredComponents<AvatarObjectSlot>();
			}
			if (EmptySlotHandler.Target == null)
			{
				return;
			}
			foreach (AvatarObjectSlot slot in slots)
			{
				if (slot.Equipped.Target == null)
				{
					StartTask(async delegate
					{
						await EmptySlotHandler.Target.FillEmptySlot(slot.Node.Value, this, token);
					});
				}
			}
		}
		finally
		{
			_isFillingEmptySlots = false;
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		// _lastPresent starts false, so the first frame the local user is present also triggers a
		// refresh.
		if (IsUnderLocalUser && LocalUserRoot != null && LocalUser.IsPresent != _lastPresent)
		{
			UpdateNameTags();
			_lastPresent = LocalUser.IsPresent;
		}
	}

	// True when some parent has an AvatarPoseNode on the View node. Such components are ignored
	// when looking for custom badges.
	private bool IsUnderView(Slot slot)
	{
		return slot.GetComponentInParents<AvatarPoseNode>((AvatarPoseNode p) => p.Node.Value == BodyNode.View) != null;
	}

	public AvatarAnchor CurrentAnchor => _currentAnchor.Target;

	internal void SetAnchor(AvatarAnchor anchor)
	{
		if (_currentAnchor.Target != null)
		{
			throw new Exception("There's an existing active anchor. Please release it first!");
		}
		_currentAnchor.Target = anchor;
	}

	internal void ClearAnchor(AvatarAnchor anchor)
	{
		if (_currentAnchor.Target != anchor)
		{
			throw new Exception("Given anchor isn't currently active, cannot released");
		}
		_currentAnchor.Target = null;
	}

	// Forwards the node and its slot to every IAvatarBodyNodeEventReceiver under this slot.
	internal void NotifyObjectSlotNodeChanged(BodyNode node, AvatarObjectSlot objectSlot)
	{
		Slot.GetComponentsInChildren<IAvatarBodyNodeEventReceiver>().ForEach(delegate(IAvatarBodyNodeEventReceiver r)
		{
			r.OnBodyNodeAdded(node, objectSlot);
		});
	}
}
