/*
 * Passes the pre-equip, equip and dequip callbacks on to the avatar object components that
 * AvatarObjectSlot.ForeachObjectComponent visits for the slot in Target.
 */
using System;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarObjectComponentProxy : Component, IAvatarObjectComponent
{
	public readonly SyncRef<Slot> Target;

	private bool _running;

	public void OnDequip(AvatarObjectSlot slot)
	{
		Invoke(delegate(IAvatarObjectComponent o)
		{
			o.OnDequip(slot);
		});
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		Invoke(delegate(IAvatarObjectComponent o)
		{
			o.OnEquip(slot);
		});
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
		Invoke(delegate(IAvatarObjectComponent o)
		{
			o.OnPreEquip(slot);
		});
	}

	private void Invoke(Action<IAvatarObjectComponent> action)
	{
		if (Target.Target != null)
		{
			// Blocks re-entry: if a visited component calls back into this proxy, the nested call
			// returns at once instead of recursing.
			if (_running)
			{
				return;
			}
			try
			{
				_running = true;
				AvatarObjectSlot.ForeachObjectComponent(Target.Target, action);
			}
			finally
			{
				_running = false;
			}
		}
	}
}
