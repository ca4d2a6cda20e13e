/*
 * Laser tool that passes a stored source rig and a raycast-picked target rig to
 * RigHelper.TransferRig. Secondary press picks the source, primary press transfers onto the hit
 * rig and flashes it white, and a context-menu item clears the source. The label tracks the
 * source's object root name.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.RigTransferTip", null)]
[OldTypeName("FenrefenEngine.RigMeshTransferTip", null)]
public class RigMeshTransferTool : Tool
{
	public readonly SyncRef<Rig> SourceRig;

	protected readonly SyncRef<TextRenderer> _label;

	public override bool UsesLaser => true;

	protected override void OnAwake()
	{
		base.OnAwake();
	}

	protected override void OnChanges()
	{
		// Shows "---" when there is no source or its slot is null.
		_label.Target.Text.Value = SourceRig.Target?.Slot?.GetObjectRoot().Name ?? "---";
	}

	public override void OnPrimaryPress()
	{
		if (SourceRig.Target == null)
		{
			return;
		}
		Rig targetRig = RaycastRig();
		// Skips misses and hits on the source itself, so a rig is never transferred onto itself.
		if (!(targetRig == null) && ((object)targetRig != SourceRig.Target))
		{
			RigHelper.TransferRig(SourceRig.Target, targetRig);
			HighlightHelper.FlashHighlight(targetRig.Slot, null, colorX.White);
		}
	}

	public override void OnSecondaryPress()
	{
		// A miss returns null here, so aiming at nothing also clears the source.
		SourceRig.Target = RaycastRig();
	}

	private Rig RaycastRig()
	{
		RaycastHit? hit = GetHit();
		if (!hit.HasValue)
		{
			return null;
		}
		RaycastHit value = hit.Value;
		Rig componentInChildrenOrParents = value.Collider.Slot.GetComponentInChildrenOrParents<Rig>();
		if (!(componentInChildrenOrParents == null))
		{
			return componentInChildrenOrParents;
		}
		// Fallback searches down from the object root, catching rigs outside the hit collider's
		// own parent chain.
		return value.Collider.Slot.GetObjectRoot().GetComponentInChildren<Rig>();
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		ContextMenu contextMenu = menu;
		LocaleString label = "Tools.RigTransfer.ClearSource".AsLocaleKey();
		Uri rubbish = OfficialAssets.Common.Icons.Rubbish;
		colorX? color = colorX.Red;
		contextMenu.AddItem(in label, rubbish, in color, OnClearSource);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnClearSource(IButton button, ButtonEventData eventData)
	{
		SourceRig.Target = null;
		ActiveHandler?.CloseContextMenu();
	}
}
