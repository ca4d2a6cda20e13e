/*
 * Spawns a scene inspector at the tool tip, facing the tool's forward direction. A primary press
 * raycasts forward and, on a hit, roots the inspector at the hit collider's object root when one
 * exists. A secondary press always roots it at the world root.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Tools")]
[OldTypeName("FenrefenEngine.InspectorTip", null)]
public class InspectorTool : Tool
{
	public override bool UsesLaser => true;

	public override void OnPrimaryPress()
	{
		using HashSet<RaycastHit>.Enumerator enumerator = Physics.RaycastAll(Tip, Slot.Forward).GetEnumerator();
		// The hits come from a set, so the one used is whichever enumerates first, not necessarily
		// the nearest.
		if (enumerator.MoveNext())
		{
			RaycastHit current = enumerator.Current;
			Slot slot = World.AddSlot("Inspector");
			slot.GlobalPosition = Tip;
			slot.Forward = Slot.Forward;
			SceneInspector sceneInspector = slot.AttachComponent<SceneInspector>();
			if (current.Collider.Slot.GetObjectRoot() is Slot objectRoot)
			{
				sceneInspector.Root.Target = objectRoot;
			}
		}
	}

	public override void OnSecondaryPress()
	{
		Slot slot = World.AddSlot("Inspector");
		slot.GlobalPosition = Tip;
		slot.Forward = Slot.Forward;
		SceneInspector inspector = slot.AttachComponent<SceneInspector>();
		Slot rootSlot = World.RootSlot;
		inspector.Root.Target = rootSlot;
	}
}
