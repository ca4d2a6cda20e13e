/*
 * Handles the glue objects held in _activeGlues. Releasing primary activates the most recently
 * added glue. A secondary press either bakes the meshes of a held referenced slot or forces every
 * tracked glue to dry and then forgets them all. GlueMode, chosen from the context menu, decides
 * whether baking is tried.
 */
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS1591

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.GlueTip")]
public partial class GlueTool : Tool
{
	private const float GLUE_OFFSET = 0.75f;
	public readonly Sync<Glue.Mode> GlueMode;
	protected readonly FieldDrive<Elements.Core.colorX> _indicatorColor;
	protected readonly SyncRefList<Glue> _activeGlues;
	private Elements.Core.float3 origin;
	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.GluePrimary");
	public override string SecondaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.GlueSecondary");
	public override bool UsesLaser => true;

	public override void OnPrimaryRelease()
	{
		// LastOrDefault gives null on an empty list, so a release with no glue does nothing.
		Glue glue = _activeGlues.LastOrDefault();
		if (glue != null)
		{
			glue.Active.Value = true;
		}
	}

	public override void OnSecondaryPress()
	{
		// Baking happens only when the held object has a ReferenceProxy pointing at a slot.
		// Otherwise the press falls through to drying, even in a bake mode.
		if (GlueMode.Value == Glue.Mode.BakeMeshes || GlueMode.Value == Glue.Mode.BakeSkinnedMeshes)
		{
			if (ActiveHandler.Grabber.IsHoldingObjects)
			{
				ReferenceProxy heldProxy = ActiveHandler.Grabber.HolderSlot.GetComponentInChildren<ReferenceProxy>();
				if (heldProxy?.Reference.Target is Slot root)
				{
					MeshBaker.BakeMeshes(root, destroyOriginal: true, undoable: true, includeInactive: true, skinnedMeshMode: GlueMode.Value == Glue.Mode.BakeSkinnedMeshes);
					// After baking, the proxy slot is removed, and the return skips drying so the
					// tracked glues stay in place.
					heldProxy.Slot.Destroy();
					return;
				}
			}
		}

		foreach (Glue item in _activeGlues)
		{
			// Empty entries are skipped rather than dried.
			item?.ForceDry();
		}

		_activeGlues.Clear();
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		menu.AddEnumSetItems(GlueMode, "{0}", Elements.Core.colorX.Green, Elements.Core.colorX.Red, new List<OptionDescription<Glue.Mode>>
		{
			new OptionDescription<Glue.Mode>(Glue.Mode.BakeMeshes, "Tools.Glue.Mode.BakeMeshes".AsLocaleKey()),
			new OptionDescription<Glue.Mode>(Glue.Mode.BakeSkinnedMeshes, "Tools.Glue.Mode.BakeSkinnedMeshes".AsLocaleKey()),
			new OptionDescription<Glue.Mode>(Glue.Mode.ParentObjects, "Tools.Glue.Mode.ParentObjects".AsLocaleKey())
		});
	}
}
