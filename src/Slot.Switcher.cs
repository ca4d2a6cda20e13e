using System.Collections.Generic;

namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// Whether the slot has been set up in its world.
	/// </summary>
	public bool IsInitialized => World != null;

	/// <summary>
	/// Moves the component (of any slot) to this slot: a copy with its member values is attached
	/// here, references to the component and its members go to the copy, and the original is
	/// destroyed. Returns the copy.
	/// </summary>
	public Component MoveComponent(Component component)
	{
		Component copy = CopyComponent(component);
		Dictionary<IWorldElement, IWorldElement> replacements = new Dictionary<IWorldElement, IWorldElement> { { component, copy } };
		for (int i = 0; i < component.SyncMemberCount; i++)
		{
			replacements.Add(component.GetSyncMember(i), copy.GetSyncMember(i));
		}
		World.ReplaceReferenceTargets(replacements, replaceLocalRoot: true);
		component.Destroy();
		return copy;
	}
}
