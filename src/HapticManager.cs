/*
 * Builds haptic sources for every user's avatar and arbitrates which mapper owns each device
 * haptic point, and does so only for the local user's manager when the device reports haptic
 * points. Each common update it ensures that every user with a root has an
 * AvatarHapticSourceManager cached in _hapticSources. It reuses a registered one, or builds one in
 * a "Haptic" slot. On a VRIK avatar, each collider with a driven EnabledField gets a
 * "HapticSource" child with a HapticVolume plus radial-distance and velocity filters. Separately,
 * mappers join through RegisterMapper, and MarkMappersDirty makes OnChanges sort them by
 * descending priority and ask each to map points. TryRegisterPoint resolves conflicts over a point
 * by priority. Rebuild discards every cached source so the next update recreates them with the
 * current settings.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.FinalIK;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine
{
	[Category("Input/Haptics")]
	public class HapticManager : UserRootComponent, ICustomInspector
	{
		/// <summary>
		/// The Injected* values are read only while sources are being built, so editing them
		/// changes nothing until Rebuild runs. The radius ratios and power feed each source's
		/// RadialDistanceHapticFilter.
		/// </summary>
		[Range(0, 1, "0.00")]
		public readonly Sync<float> InjectedBodyPartIntensity;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> InjectedHandIntensity;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> InjectedHeadIntensity;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> InjectedRadiusStartRatio;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> InjectedRadiusEndRatio;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> InjectedRadiusPower;

		/// <summary>
		/// Read at build time: when set, VRIK sources share one green overlay material and get
		/// collider highlights.
		/// </summary>
		public readonly Sync<bool> ShowDebugVisuals;

		/// <summary>
		/// Records which mapper currently owns each haptic point. Entries are added by
		/// TryRegisterPoint and released to their mappers on dispose.
		/// </summary>
		private Dictionary<HapticPoint, IHapticPointMapper> currentMappers = new Dictionary<HapticPoint, IHapticPointMapper>();

		/// <summary>
		/// Holds every mapper linked to this manager. The list is re-sorted by priority each time
		/// the mappers are dirty.
		/// </summary>
		private List<IHapticPointMapper> registeredMappers = new List<IHapticPointMapper>();

		/// <summary>
		/// Per-user cache of source managers. A user with an entry whose manager is not removed is
		/// skipped in OnCommonUpdate.
		/// </summary>
		private Dictionary<User, AvatarHapticSourceManager> _hapticSources = new Dictionary<User, AvatarHapticSourceManager>();

		private bool mappersDirty;

		protected override void OnAwake()
		{
			base.OnAwake();
			InjectedBodyPartIntensity.Value = 0.02f;
			InjectedHandIntensity.Value = 0.075f;
			InjectedHeadIntensity.Value = 0.075f;
			InjectedRadiusStartRatio.Value = 0.75f;
			InjectedRadiusEndRatio.Value = 1.25f;
			InjectedRadiusPower.Value = 1f;
		}

		/// <summary>
		/// The existing owner keeps the point only if its priority is strictly higher; on a tie the
		/// newcomer takes over. With existing 6 and new 5 the call returns false; with existing 5
		/// and new 5 it returns true.
		/// </summary>
		public bool TryRegisterPoint(HapticPoint point, IHapticPointMapper mapper)
		{
			if (currentMappers.TryGetValue(point, out var value))
			{
				if (value.Priority > mapper.Priority)
				{
					return false;
				}
				// The displaced mapper destroys its sampler for the point. The key is then removed
				// so that Add below does not throw on a duplicate key.
				value.RemoveHapticPointMapping(point);
				currentMappers.Remove(point);
			}
			currentMappers.Add(point, mapper);
			return true;
		}

		protected override void OnCommonUpdate()
		{
			if (!IsUnderLocalUser || InputInterface.HapticPointCount == 0)
			{
				return;
			}
			foreach (User allUser in base.World.AllUsers)
			{
				// If a cached manager exists but IsRemoved, the user falls through, and the stale
				// entry is removed so the later Add cannot collide.
				if (allUser.Root == null || (_hapticSources.TryGetValue(allUser, out var value) && !value.IsRemoved))
				{
					continue;
				}
				_hapticSources.Remove(allUser);
				// An AvatarHapticSourceManager already registered on the user root is adopted as
				// is, without building any sources.
				value = allUser.Root.GetRegisteredComponent<AvatarHapticSourceManager>();
				if (value != null)
				{
					_hapticSources.Add(allUser, value);
					continue;
				}
				VRIKAvatar registeredComponent = allUser.Root.GetRegisteredComponent<VRIKAvatar>();
				if (registeredComponent == null)
				{
					// For non-VRIK avatars the host slot is found in this order: an AvatarRoot not
					// under a View pose node, then the Head, LeftHand and RightHand pose nodes. No
					// volumes are added on this path. If nothing matches, the user is skipped and
					// retried on the next update.
					Slot slot = allUser.Root.Slot.GetComponentInChildren((AvatarRoot _) => _.Slot.GetComponentInParents((AvatarPoseNode n) => n.Node.Value == BodyNode.View) == null)?.Slot ?? allUser.Root.Slot.GetComponentInChildren((AvatarPoseNode n) => n.Node.Value == BodyNode.Head)?.Slot ?? allUser.Root.Slot.GetComponentInChildren((AvatarPoseNode n) => n.Node.Value == BodyNode.LeftHand)?.Slot ?? allUser.Root.Slot.GetComponentInChildren((AvatarPoseNode n) => n.Node.Value == BodyNode.RightHand)?.Slot;
					if (slot == null)
					{
						continue;
					}
					value = slot.AddLocalSlot("Haptic").AttachComponent<AvatarHapticSourceManager>();
				}
				else
				{
					value = registeredComponent.Slot.AddLocalSlot("Haptic").AttachComponent<AvatarHapticSourceManager>();
					// One debug material is created per user and shared by all of that user's
					// highlights.
					IAssetProvider<Material> sharedMaterial = null;
					if (ShowDebugVisuals.Value)
					{
						OverlayFresnelMaterial overlayFresnelMaterial = value.Slot.AttachComponent<OverlayFresnelMaterial>();
						DebugManager.SetupDebugMaterial(overlayFresnelMaterial);
						GizmoHelper.SetMaterialColor(overlayFresnelMaterial, colorX.Green.SetA(0.73f));
						sharedMaterial = overlayFresnelMaterial;
					}
					// If the IK target is missing, rootBone is null and no capsule is excluded by
					// this test.
					Slot rootBone = registeredComponent.IK.Target?.Solver.BoneReferences.root.Target;
					foreach (CapsuleCollider capsuleCollider in registeredComponent.Slot.GetComponentsInChildren((CapsuleCollider c) => c.EnabledField.IsDriven && c.Slot != rootBone))
					{
						// Each source copies the collider's shape into a child slot placed at the
						// collider's offset.
						Slot sourceSlot = capsuleCollider.Slot.AddLocalSlot("HapticSource");
						sourceSlot.LocalPosition = capsuleCollider.Offset;
						CapsuleCollider sourceCollider = sourceSlot.AttachComponent<CapsuleCollider>();
						sourceCollider.Height.Value = capsuleCollider.Height;
						sourceCollider.Radius.Value = capsuleCollider.Radius;
						if (ShowDebugVisuals.Value)
						{
							sourceCollider.GenerateHighlight(sourceSlot, sharedMaterial);
						}
						sourceSlot.AttachComponent<HapticVolume>().Intensity.Value = InjectedBodyPartIntensity;
						// Hands the manager a reference to the source slot's active flag.
						value.HapticVolumeActiveStates.Add().Target = sourceSlot.ActiveSelf_Field;
						// Worked example: Length 0.5 and Radius 0.1 give max(0.3, 0.1) = 0.3. With
						// the default ratios, StartRadius is 0.225 and EndRadius is 0.375.
						float effectiveRadius = MathX.Max(capsuleCollider.Length * 0.6f, capsuleCollider.Radius);
						RadialDistanceHapticFilter radialDistanceHapticFilter = sourceSlot.AttachComponent<RadialDistanceHapticFilter>();
						radialDistanceHapticFilter.EndIntensity.Value = 0.2f;
						radialDistanceHapticFilter.StartRadius.Value = effectiveRadius * InjectedRadiusStartRatio.Value;
						radialDistanceHapticFilter.EndRadius.Value = effectiveRadius * InjectedRadiusEndRatio.Value;
						radialDistanceHapticFilter.Power.Value = InjectedRadiusPower.Value;
						VelocityHapticFilter velocityHapticFilter = sourceSlot.AttachComponent<VelocityHapticFilter>();
						velocityHapticFilter.StartIntensity.Value = 0.2f;
						// Capsules use EndVelocity 0.25, while boxes and spheres use 0.3.
						velocityHapticFilter.EndVelocity.Value = 0.25f;
					}
					foreach (BoxCollider boxCollider in registeredComponent.Slot.GetComponentsInChildren((BoxCollider c) => c.EnabledField.IsDriven))
					{
						Slot sourceSlot = boxCollider.Slot.AddLocalSlot("HapticSource");
						sourceSlot.LocalPosition = boxCollider.Offset;
						BoxCollider sourceCollider = sourceSlot.AttachComponent<BoxCollider>();
						sourceCollider.Size.Value = boxCollider.Size;
						if (ShowDebugVisuals.Value)
						{
							sourceCollider.GenerateHighlight(sourceSlot, sharedMaterial);
						}
						sourceSlot.AttachComponent<HapticVolume>().Intensity.Value = InjectedHandIntensity;
						value.HapticVolumeActiveStates.Add().Target = sourceSlot.ActiveSelf_Field;
						RadialDistanceHapticFilter radialDistanceHapticFilter = sourceSlot.AttachComponent<RadialDistanceHapticFilter>();
						float3 size = boxCollider.Size.Value;
						// Uses the largest box dimension. A size of (0.1, 0.2, 0.05) gives 0.2 ×
						// 0.6 = 0.12, so with the defaults StartRadius is 0.09 and EndRadius is
						// 0.15.
						float effectiveRadius = MathX.MaxComponent(ref size) * 0.6f;
						radialDistanceHapticFilter.EndIntensity.Value = 0.2f;
						radialDistanceHapticFilter.StartRadius.Value = effectiveRadius * InjectedRadiusStartRatio.Value;
						radialDistanceHapticFilter.EndRadius.Value = effectiveRadius * InjectedRadiusEndRatio.Value;
						radialDistanceHapticFilter.Power.Value = InjectedRadiusPower.Value;
						VelocityHapticFilter velocityHapticFilter = sourceSlot.AttachComponent<VelocityHapticFilter>();
						velocityHapticFilter.StartIntensity.Value = 0.2f;
						velocityHapticFilter.EndVelocity.Value = 0.3f;
					}
					foreach (SphereCollider sphereCollider in registeredComponent.Slot.GetComponentsInChildren((SphereCollider c) => c.EnabledField.IsDriven))
					{
						Slot sourceSlot = sphereCollider.Slot.AddLocalSlot("HapticSource");
						sourceSlot.LocalPosition = sphereCollider.Offset;
						SphereCollider sourceCollider = sourceSlot.AttachComponent<SphereCollider>();
						sourceCollider.Radius.Value = sphereCollider.Radius;
						if (ShowDebugVisuals.Value)
						{
							sourceCollider.GenerateHighlight(sourceSlot, sharedMaterial);
						}
						sourceSlot.AttachComponent<HapticVolume>().Intensity.Value = InjectedHeadIntensity;
						value.HapticVolumeActiveStates.Add().Target = sourceSlot.ActiveSelf_Field;
						RadialDistanceHapticFilter radialDistanceHapticFilter = sourceSlot.AttachComponent<RadialDistanceHapticFilter>();
						// A sphere's effective radius is its own radius: 0.1 gives 0.075 to 0.125
						// with the default ratios.
						float effectiveRadius = sphereCollider.Radius.Value;
						radialDistanceHapticFilter.EndIntensity.Value = 0.2f;
						radialDistanceHapticFilter.StartRadius.Value = effectiveRadius * InjectedRadiusStartRatio.Value;
						radialDistanceHapticFilter.EndRadius.Value = effectiveRadius * InjectedRadiusEndRatio.Value;
						radialDistanceHapticFilter.Power.Value = InjectedRadiusPower.Value;
						VelocityHapticFilter velocityHapticFilter = sourceSlot.AttachComponent<VelocityHapticFilter>();
						velocityHapticFilter.StartIntensity.Value = 0.2f;
						velocityHapticFilter.EndVelocity.Value = 0.3f;
					}
				}
				// Caching the manager makes later updates skip this user.
				_hapticSources.Add(allUser, value);
			}
		}

		/// <summary>
		/// Dropping the entry lets the next update find or build a manager for the user's current
		/// root.
		/// </summary>
		public override void OnUserLeft(User user)
		{
			_hapticSources.Remove(user);
		}

		public override void OnUserSpawn(User user)
		{
			_hapticSources.Remove(user);
		}

		/// <summary>
		/// The flag stays set while the early return applies, so mapping runs later once the
		/// conditions hold.
		/// </summary>
		protected override void OnChanges()
		{
			if (!IsUnderLocalUser || InputInterface.HapticPointCount == 0)
			{
				return;
			}
			if (mappersDirty)
			{
				// The negated comparison sorts highest first: priorities 1, 5, 3 become 5, 3, 1.
				// Higher-priority mappers therefore map before lower ones.
				registeredMappers.Sort((IHapticPointMapper a, IHapticPointMapper b) => -a.Priority.CompareTo(b.Priority));
				foreach (IHapticPointMapper registeredMapper in registeredMappers)
				{
					registeredMapper.UpdateHapticPointMapping(this);
				}
				mappersDirty = false;
			}
		}

		protected override void OnDispose()
		{
			// Mappers are told to drop their samplers only while the world is still alive.
			if (!base.World.IsDisposed)
			{
				foreach (KeyValuePair<HapticPoint, IHapticPointMapper> currentMapper in currentMappers)
				{
					currentMapper.Value.RemoveHapticPointMapping(currentMapper.Key);
				}
			}
			currentMappers.Clear();
			base.OnDispose();
		}

		public void MarkMappersDirty()
		{
			mappersDirty = true;
			// MarkChangeDirty schedules OnChanges, so several registrations in one frame trigger
			// only one remapping pass.
			MarkChangeDirty();
		}

		public void RegisterMapper(IHapticPointMapper mapper)
		{
			registeredMappers.Add(mapper);
			MarkMappersDirty();
		}

		public void UnregisterMapper(IHapticPointMapper mapper)
		{
			if (registeredMappers.Remove(mapper))
			{
				MarkMappersDirty();
			}
		}

		public void BuildInspectorUI(UIBuilder ui)
		{
			WorkerInspector.BuildInspectorUI(this, ui);
			// The button runs Rebuild so that edited Injected* values can take effect.
			ui.Button("Rebuild Injected Sources", OnRebuild);
		}

		[SyncMethod(typeof(Delegate), null)]
		private void OnRebuild(IButton button, ButtonEventData eventData)
		{
			Rebuild();
		}

		private void Rebuild()
		{
			foreach (KeyValuePair<User, AvatarHapticSourceManager> hapticSource in _hapticSources)
			{
				// Destroys each manager's content and its slot, then clears the cache so that
				// OnCommonUpdate builds everything again.
				hapticSource.Value.DestroyAll();
				hapticSource.Value.Slot.Destroy();
			}
			_hapticSources.Clear();
		}
	}
}
