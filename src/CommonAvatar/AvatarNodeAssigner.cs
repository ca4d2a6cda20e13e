/*
 * While equipped, points every Targets reference at the object slot for Node under the nearest
 * AvatarManager, and dequipping clears them all.
 */
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarNodeAssigner : Component, IAvatarObjectComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly Sync<BodyNode> Node;

	public readonly SyncRefList<SyncRef<Slot>> Targets;

	public void OnDequip(AvatarObjectSlot slot)
	{
		foreach (SyncRef<Slot> target in Targets)
		{
			target.Target = null;
		}
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		// Looks for an AvatarObjectSlot whose Node matches, among the slots under the nearest
		// AvatarManager's slot. If there is no manager or no such slot, the targets keep their
		// previous values.
		AvatarObjectSlot objectSlot = slot.Slot.GetComponentInParents<AvatarManager>()?.Slot.GetComponentInChildren<AvatarObjectSlot>((AvatarObjectSlot s) => s.Node.Value == Node.Value);
		if (objectSlot != null)
		{
			foreach (SyncRef<Slot> target in Targets)
			{
				target.Target = objectSlot.Slot;
			}
		}
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}
}
