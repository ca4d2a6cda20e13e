/*
 * Copies the components stored on a hidden template slot onto other slots. A secondary press on a
 * grabbed component makes a new template: a fresh child slot holding a duplicate of that
 * component, with its type name shown on the label. A primary press on a raycast slot, or a
 * secondary press on a grabbed slot, goes through PlaceOn to copy the template's components there
 * inside one undo batch. _templateRoot is the shared state, and placing does nothing until a
 * template exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using FenrefenEngine.Undo;

#pragma warning disable CS1591

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.ComponentCloneTip")]
public class ComponentCloneTool : BuilderActionTool
{
	public readonly Sync<bool> EnsureSingleInstance;
	public readonly Sync<bool> AllowPickup;
	protected readonly SyncRef<TextRenderer> _label;
	protected readonly SyncRef<Slot> _templateRoot;
	public override bool UsesLaser => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Both options start on, so a new tool skips duplicate component types and accepts
		// pickups.
		EnsureSingleInstance.Value = true;
		AllowPickup.Value = true;
	}

	public override void OnPrimaryPress()
	{
		if (_templateRoot.Target == null)
		{
			return;
		}

		Slot slot = RaycastObject();
		if (slot != null)
		{
			PlaceOn(slot);
		}
	}

	private void PlaceOn(Slot slot)
	{
		// ToList takes a separate list, so RemoveAll never touches the template's own components.
		// For example, if the template has types A and B and the target already has A, only B is
		// copied. The type check is exact, so a subclass does not count as a duplicate.
		List<Component> components = _templateRoot.Target.Components.ToList();
		if (EnsureSingleInstance)
		{
			components.RemoveAll((Component c) => slot.Components.Any((Component other) => other.GetType() == c.GetType()));
		}

		// If every component was filtered out, there is no undo batch, vibration or flash.
		if (components.Count > 0)
		{
			World.BeginUndoBatch("Undo.CloneComponent".AsLocaleKey());
			List<Component> clones = slot.DuplicateComponents(components);
			HapticHelper.TryVibrateMedium(Slot);
			HighlightHelper.FlashHighlight(slot, null, new colorX(1f, 0.9f, 0.1f, 1f, Renderite.Shared.ColorProfile.sRGB));

			// Each clone gets a spawn undo point inside the same batch, so one undo removes them
			// all.
			foreach (Component clone in clones)
			{
				clone.CreateSpawnUndoPoint();
			}

			World.EndUndoBatch();
		}
	}

	public override void OnSecondaryPress()
	{
		IWorldElement grabbed = GetGrabbedReference();
		// Slots are checked first, so a grabbed slot is still placed on while AllowPickup is off.
		if (grabbed is Slot slot)
		{
			if (_templateRoot.Target == null)
			{
				return;
			}

			PlaceOn(slot);
		}
		else if (AllowPickup && grabbed is Component component)
		{
			// The previous template slot is destroyed, so only one template hangs under the tool.
			_templateRoot.Target?.Destroy();
			_templateRoot.Target = Slot.AddSlot("Template");
			_templateRoot.Target.DuplicateComponent(component);
			// PlaceOn reads Components without checking whether the slot is active, so an inactive
			// template still copies.
			_templateRoot.Target.ActiveSelf = false;
			_label.Target.Text.Value = component.GetType().Name;
		}
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		menu.AddItem("", OfficialAssets.Common.Icons.Toggle, colorX.Orange).SetupToggle(EnsureSingleInstance, new OptionDescription<bool>(reference: true, "Tools.ComponentClone.SingleInstanceOn".AsLocaleKey(), colorX.Green), new OptionDescription<bool>(reference: false, "Tools.ComponentClone.SingleInstanceOff".AsLocaleKey(), colorX.Red));
		menu.AddItem("Tools.ComponentClone.ClearTemplate".AsLocaleKey(), OfficialAssets.Common.Icons.Rubbish, colorX.Red, OnClearTemplate);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnClearTemplate(IButton button, ButtonEventData eventData)
	{
		_templateRoot.Target?.Destroy();
		_templateRoot.Target = null;
		_label.Target.Text.Value = "---";
		ActiveHandler?.CloseContextMenu();
	}
}
