/*
 * A primary press duplicates the slot of every object the active handler's grabber holds. Each
 * copy gets a spawn undo point inside one batch, so a single undo removes all the copies.
 */
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.DuplicatorTip")]
public class DuplicatorTool : Tool
{
	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.Duplicator");
	public override bool UsesLaser => true;
	public override bool UsesLaserGrip => true;

	public override void OnPrimaryPress()
	{
		World.BeginUndoBatch("Duplicate objects");
		foreach (IGrabbable grabbedObject in ActiveHandler.Grabber.GrabbedObjects)
		{
			grabbedObject.Slot.Duplicate().CreateSpawnUndoPoint();
		}

		World.EndUndoBatch();
	}
}
