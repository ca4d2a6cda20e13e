/*
 * Supplies a neck offset, with priority 10 by default, through INeckOffsetSource. The offset is
 * reported only to the user who equipped it. OnEquip records that user and OnDequip clears the
 * record, so an unequipped component reports null.
 */
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarNeckOffset : UserRootComponent, IAvatarObjectComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, INeckOffsetSource
{
	public readonly Sync<int> Priority;

	public readonly Sync<float3> Offset;

	[NonPersistent]
	protected readonly SyncRef<User> _activeUser;

	public int NeckOffsetPriority => Priority.Value;

	public float3? NeckOffset
	{
		get
		{
			// Any other local user, or no equipping user at all, gets null.
			if (_activeUser.Target != LocalUser)
			{
				return null;
			}
			return Offset.Value;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Priority.Value = 10;
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		_activeUser.Target = null;
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		_activeUser.Target = slot.Slot.ActiveUser;
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}
}
