/*
 * Laser tool that turns the character-collider flag on for colliders under the pointer with
 * primary, and off with secondary; its menu also adds locomotion modules to the world's avatar
 * builder. Both presses run ChangeCharacterCollider, which gets its target from RaycastObject, so
 * the inherited ApplyToObjectRoot flag also decides whether colliders come from the whole subtree
 * or from the hit slot alone. When enabling, MarkGrippable also adds or removes a LocomotionGrip
 * on each collider's slot. Colliders that changed flash green, and the holding slot gets a long
 * vibration.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.Undo;
using Renderite.Shared;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.CharacterColliderSetterTip")]
public class CharacterColliderSetterTool : BuilderActionTool
{
	public readonly Sync<bool> MarkGrippable;

	public override bool UsesLaser => true;

	public override bool UsesSecondary => true;

	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.CharacterColliderPrimary");

	public override string SecondaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.CharacterColliderSecondary");

	public override void OnPrimaryPress()
	{
		ChangeCharacterCollider(enable: true);
	}

	private void ChangeCharacterCollider(bool enable)
	{
		Slot slot = RaycastObject();
		// Stops when nothing is hit, and skips any slot that has an active user root.
		if (slot == null || slot.ActiveUserRoot != null)
		{
			return;
		}
		// With ApplyToObjectRoot the slot is already the object root, so every collider beneath it
		// is gathered; otherwise only the hit slot's own colliders are used.
		List<Collider> colliders = (ApplyToObjectRoot ? slot.GetComponentsInChildren<Collider>() : slot.GetComponents<Collider>());
		if (colliders.Count <= 0)
		{
			return;
		}
		// Borrowed from the pool and returned at the end; it collects only colliders where
		// something actually changed.
		List<IHighlightable> highlightables = Pool.BorrowList<IHighlightable>();
		foreach (Collider collider in colliders)
		{
			bool changed = false;
			if (collider.CharacterCollider.Value != enable)
			{
				collider.CharacterCollider.Value = enable;
				// Mesh colliders get their collision setup redone: non-colliding ones SetStatic when
				// enabled, static ones SetNoCollision when disabled.
				if (collider is MeshCollider)
				{
					if (enable && collider.Type.Value == ColliderType.NoCollision)
					{
						collider.SetStatic();
					}
					if (!enable && collider.Type.Value == ColliderType.Static)
					{
						collider.SetNoCollision();
					}
				}
				changed = true;
			}
			// The grip step runs on every collider when enabling, even if its flag was already
			// set, so pressing primary again brings grips in line with MarkGrippable. Example:
			// MarkGrippable true and no grip present gives false != true, so a grip is attached.
			if (enable)
			{
				LocomotionGrip component = collider.Slot.GetComponent<LocomotionGrip>();
				if ((component != null) != MarkGrippable.Value)
				{
					if (MarkGrippable.Value)
					{
						collider.Slot.AttachComponent<LocomotionGrip>();
					}
					else
					{
						// Reached only when a grip exists and MarkGrippable is false, so component
						// is not null here.
						component.Destroy();
					}
					changed = true;
				}
			}
			if (changed && collider is IHighlightable highlightable)
			{
				highlightables.Add(highlightable);
			}
		}
		// No flash or vibration when nothing changed.
		if (highlightables.Count > 0)
		{
			HighlightHelper.FlashHighlight(highlightables, new colorX(0.2f, 1f, 0.2f), 0.5f);
			HapticHelper.TryVibrateLong(Slot, 1.0);
		}
		Pool.Return(ref highlightables);
	}

	public override void OnSecondaryPress()
	{
		ChangeCharacterCollider(enable: false);
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		menu.AddToggleItem(MarkGrippable, "Tools.CharacterCollider.MarkGrippable", "Tools.CharacterCollider.DontMarkGrippable", new colorX(0f, 0.75f, 1f), new colorX(0.75f, 1f));
		menu.AddItem("Tools.CharacterCollider.EnsureWalkRun", OfficialAssets.Common.Icons.Car, new colorX(0f, 0.5f, 1f), EnsureWalkRun);
		menu.AddItem("Tools.CharacterCollider.EnsureZeroG", OfficialAssets.Common.Icons.Star, new colorX(0f, 0.5f, 1f), EnsureZeroG);
		menu.AddItem("Tools.CharacterCollider.EnsurePhysicalFly", OfficialAssets.Common.Icons.Aeroplane, new colorX(0f, 0.5f, 1f), EnsurePhysicalFly);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EnsureWalkRun(IButton button, ButtonEventData eventData)
	{
		// Uses the first CommonAvatarBuilder found under the world root and its LocomotionModules
		// slot. The first SlideLocomotion found there is destroyed with its slot. A WalkRun module
		// is added only if none is present, and spawned users are updated only in that case.
		CommonAvatarBuilder avatarBuilder = World.RootSlot.GetComponentInChildren<CommonAvatarBuilder>();
		Slot target = avatarBuilder.LocomotionModules.Target;
		target.GetComponentInChildren<SlideLocomotion>()?.Slot.Destroy();
		// Names are matched by substring, and a null name counts as no match.
		if (target.GetComponentInChildren((PhysicalLocomotion l) => l.LocomotionName.content?.Contains("WalkRun") ?? false) == null)
		{
			target.AddSlot("Physical Locomotion").AttachComponent<PhysicalLocomotion>().WalkRun();
			avatarBuilder.UpdateLocomotionForAllSpawnedUsers();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EnsureZeroG(IButton button, ButtonEventData eventData)
	{
		// Same steps as EnsureWalkRun, but checks for and adds a ZeroG module.
		CommonAvatarBuilder avatarBuilder = World.RootSlot.GetComponentInChildren<CommonAvatarBuilder>();
		Slot target = avatarBuilder.LocomotionModules.Target;
		target.GetComponentInChildren<SlideLocomotion>()?.Slot.Destroy();
		if (target.GetComponentInChildren((PhysicalLocomotion l) => l.LocomotionName.content?.Contains("ZeroG") ?? false) == null)
		{
			target.AddSlot("Physical Locomotion").AttachComponent<PhysicalLocomotion>().ZeroG();
			avatarBuilder.UpdateLocomotionForAllSpawnedUsers();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EnsurePhysicalFly(IButton button, ButtonEventData eventData)
	{
		CommonAvatarBuilder avatarBuilder = World.RootSlot.GetComponentInChildren<CommonAvatarBuilder>();
		Slot target = avatarBuilder.LocomotionModules.Target;
		target.GetComponentInChildren<SlideLocomotion>()?.Slot.Destroy();
		// Any name containing Fly counts as present; the new module goes on a slot named Physical
		// Fly.
		if (target.GetComponentInChildren((PhysicalLocomotion l) => l.LocomotionName.content?.Contains("Fly") ?? false) == null)
		{
			target.AddSlot("Physical Fly").AttachComponent<PhysicalLocomotion>().PhysicalFly();
			avatarBuilder.UpdateLocomotionForAllSpawnedUsers();
		}
	}
}
