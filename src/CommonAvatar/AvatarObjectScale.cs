/*
 * On equip, sets the slot's local scale so that it equals UserSpaceScale relative to the equipping
 * user's root, converted into the parent's space. The scale defaults to one.
 */
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarObjectScale : Component, IAvatarObjectComponent
{
	public readonly Sync<float3> UserSpaceScale;

	protected override void OnAwake()
	{
		base.OnAwake();
		UserSpaceScale.Value = float3.One;
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		base.Slot.LocalScale = slot.Slot.ActiveUserRoot.Slot.LocalScaleToSpace(UserSpaceScale.Value, base.Slot.Parent);
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}
}
