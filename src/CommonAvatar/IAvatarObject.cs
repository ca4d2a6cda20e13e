using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// A part of an avatar that an <see cref="AvatarObjectSlot" /> of the same body node can equip. The
/// slot that equips it holds its link, so <see cref="EquippingSlot" /> is found from that link.
/// </summary>
public interface IAvatarObject : IComponent
{
	BodyNode Node { get; }

	/// <summary>
	/// Objects with a higher priority pick their object slots first when several equip at once.
	/// </summary>
	int EquipOrderPriority { get; }

	/// <summary>
	/// Body nodes whose objects are dequipped when this object is equipped.
	/// </summary>
	IEnumerable<BodyNode> MutuallyExclusiveNodes { get; }

	bool IsEquipped { get; }

	AvatarObjectSlot EquippingSlot { get; }

	/// <summary>
	/// A user allowed to equip this object whatever the avatar object permissions say.
	/// </summary>
	User ExplicitlyAllowedUser { get; }

	void ExplicitlyAllowEquip(User user);

	void Equip(AvatarObjectSlot slot);

	void Dequip();
}
