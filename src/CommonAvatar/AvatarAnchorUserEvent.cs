/*
 * Delegate type for callbacks that receive both an avatar anchor and a user.
 */
using Elements.Data;

namespace FenrefenEngine.CommonAvatar
{
	[DataModelType]
	public delegate void AvatarAnchorUserEvent(AvatarAnchor anchor, User user);
}
