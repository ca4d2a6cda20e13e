using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public static class AvatarCleanup
{
	/// <summary>
	/// Removes capsule colliders under rig bones and every camera and camera portal under the
	/// avatar.
	/// </summary>
	public static void OptimizeAvatar(Slot root)
	{
		Rig componentInChildren = root.GetComponentInChildren<Rig>();
		if (componentInChildren != null)
		{
			foreach (Slot bone in componentInChildren.Bones)
			{
				// Only the first capsule collider found under each bone is removed.
				bone.GetComponentInChildren<CapsuleCollider>()?.Destroy();
			}
		}
		List<Camera> list = Pool.BorrowList<Camera>();
		root.GetComponentsInChildren(list);
		foreach (Camera item in list)
		{
			item?.Destroy();
		}
		Pool.Return(ref list);
		List<CameraPortal> list2 = Pool.BorrowList<CameraPortal>();
		root.GetComponentsInChildren(list2);
		foreach (CameraPortal item2 in list2)
		{
			item2?.Destroy();
		}
		Pool.Return(ref list2);
	}
}
