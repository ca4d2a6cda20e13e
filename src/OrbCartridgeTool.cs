/*
 * Base for laser tools that take an orb snapped into a child slot. When unset on start, the slot
 * reference is filled by finding a child named OrbSlot. SnapTarget and HasOrb are read through it
 * and give null or false when it is missing. The menu offers eject only while an orb is held.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.Undo;
using System;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
public abstract class OrbCartridgeTool : Tool
{
	protected readonly SyncRef<Slot> _orbSlot;

	protected abstract colorX DefaultVisualColor { get; }

	public override bool UsesLaser => true;

	public Slot OrbSlot => _orbSlot.Target;

	public SnapTarget SnapTarget => OrbSlot?.GetComponent<SnapTarget>();

	public bool HasOrb => SnapTarget?.HasItem ?? false;

	// Subclasses decide here which snappers the orb slot accepts.
	[SyncMethod(typeof(Delegate), null)]
	protected abstract bool SnapFilter(Snapper snapper, SnapTarget target);

	protected override void OnStart()
	{
		if (OrbSlot == null)
		{
			_orbSlot.Target = Slot.FindChild("OrbSlot");
		}
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		if (HasOrb)
		{
			menu.AddItem("Tools.Cartridge.Eject", OfficialAssets.Graphics.Icons.Tool.EjectOrb, colorX.Red, EjectOrb);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EjectOrb(IButton button, ButtonEventData eventData)
	{
		if (HasOrb)
		{
			// Ejecting reparents the snapped orb to the local user space.
			SnapTarget.SnappedChild.Slot.SetParent(World.LocalUserSpace);
		}
	}
}
