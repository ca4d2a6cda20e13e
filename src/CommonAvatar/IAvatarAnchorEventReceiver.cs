/*
 * Interface with three callbacks, each given the same anchor and user pair: anchored, staying and
 * released.
 */
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine.CommonAvatar
{
	public interface IAvatarAnchorEventReceiver
	{
		void OnAnchored(AvatarAnchor anchor, User user);

		void OnAnchorStay(AvatarAnchor anchor, User user);

		void OnReleased(AvatarAnchor anchor, User user);
	}
}
