using Elements.Core;

namespace FenrefenEngine;

public partial class UserRoot
{
	/// <summary>
	/// Moves the user so that their head lands at the point, keeping it there once their avatar
	/// has followed.
	/// </summary>
	public void JumpToPoint(float3 point)
	{
		PositionReliably(() => SetGlobalPosition(UserNode.Head, point));
	}
}
