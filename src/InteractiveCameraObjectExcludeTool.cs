/*
 * Laser tool that edits the render exclusion list of the world's active interactive camera.
 * Primary press first removes any listed entries under the hit slot, then adds the slot itself,
 * and flashes it cyan if the slot was newly added. Secondary press only removes, and flashes if
 * anything was taken out. A miss or the lack of an active camera does nothing.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.InteractiveCameraObjectExcludeTip", null)]
[Category(new string[] { "Tools" })]
public class InteractiveCameraObjectExcludeTool : BuilderActionTool
{
	public override bool UsesLaser => true;

	protected override void OnAwake()
	{
		base.OnAwake();
	}

	public override void OnPrimaryPress()
	{
		Slot slot = RaycastObject();
		if (slot == null)
		{
			return;
		}
		InteractiveCamera activeInteractiveCamera = base.World.GetActiveInteractiveCamera();
		if (activeInteractiveCamera != null)
		{
			Remove(activeInteractiveCamera, slot);
			if (activeInteractiveCamera.MainCamera.Target.ExcludeRender.AddUnique(slot))
			{
				HighlightHelper.FlashHighlight(slot, null, colorX.Cyan);
			}
		}
	}

	public override void OnSecondaryPress()
	{
		Slot slot = RaycastObject();
		if (slot == null)
		{
			return;
		}
		InteractiveCamera activeInteractiveCamera = base.World.GetActiveInteractiveCamera();
		if (activeInteractiveCamera != null && Remove(activeInteractiveCamera, slot))
		{
			HighlightHelper.FlashHighlight(slot, null, colorX.Cyan);
		}
	}

	private bool Remove(InteractiveCamera camera, Slot target)
	{
		// Skips empty references, and reports true when at least one entry under the given slot
		// was removed.
		return camera.MainCamera.Target.ExcludeRender.RemoveAll((AutoSyncRef<Slot> t) => t.Target != null && t.Target.IsChildOf(target, true)) > 0;
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
	}
}
