/*
 * Base for laser tools that act on whatever the laser hits. RaycastObject takes the current hit
 * and passes it to GetHitTarget, which returns either the hit collider's slot or that slot's
 * object root. The choice follows the synced ApplyToObjectRoot flag, which is set true on awake
 * and flipped by a context-menu toggle.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class BuilderActionTool : Tool
{
	public readonly Sync<bool> ApplyToObjectRoot;

	protected override void OnAwake()
	{
		base.OnAwake();
		ApplyToObjectRoot.Value = true;
	}

	protected Slot GetHitTarget(RaycastHit hit)
	{
		if (ApplyToObjectRoot)
		{
			return hit.Collider.Slot.GetObjectRoot();
		}
		return hit.Collider.Slot;
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		menu.AddItem("", OfficialAssets.Common.Icons.Up_Arrow, colorX.White).SetupToggle(ApplyToObjectRoot, new OptionDescription<bool>(reference: true, "Tools.GrabbableSetter.ApplyToRoot", colorX.Green, OfficialAssets.Common.Icons.Up_Arrow), new OptionDescription<bool>(reference: true, "Tools.GrabbableSetter.AppyToHit", colorX.Red, OfficialAssets.Common.Icons.Down_Arrow));
	}

	protected Slot RaycastObject()
	{
		RaycastHit? hit = GetHit();
		// With no hit the result is null, so callers must check before use.
		if (!hit.HasValue)
		{
			return null;
		}
		RaycastHit value = hit.Value;
		return GetHitTarget(value);
	}
}
